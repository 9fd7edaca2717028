/*
 * Gives static access to four resource objects and fetches each one only once. Each public
 * property goes through Loader, which stores the type's Instance in a static field on the first
 * call and returns the stored value after that. Loader returns the value as object, and the
 * property casts it back.
 */
namespace NorreRa.Properties.Resource
{
	public class PropResource
	{
		/// <summary>
		/// The private constructor keeps this type static-only.
		/// </summary>
		private PropResource()
		{
		}

		private static PropCopyCat copyCat;
		private static PropRipPrn ripPrn;
		private static PropRipCut ripCut;
		private static PropResourceDef resourceDef;

		internal class Loader
		{
			public Loader()
			{
			}

			internal static object GetCopyCat()
			{
				// A null Instance leaves the field null, so the next call asks Instance again.
				return PropResource.copyCat = PropResource.copyCat 
				                         ?? PropCopyCat.Instance;
			}

			internal static object GetRipPrn()
			{
				return PropResource.ripPrn = PropResource.ripPrn 
				                         ?? PropRipPrn.Instance;
			}

			internal static object GetRipCut()
			{
				return PropResource.ripCut = PropResource.ripCut 
				                         ?? PropRipCut.Instance;
			}

			internal static object GetResourceDef()
			{
				return PropResource.resourceDef = PropResource.resourceDef 
				                         ?? PropResourceDef.Instance;
			}
		}

		public static PropCopyCat propCopyCat {
			get {
			
				var instance = PropResource.Loader.GetCopyCat();
				return ((PropCopyCat)instance);

			}

		}

		public static PropRipPrn propRipPrn {
			get {
			
				var instance = PropResource.Loader.GetRipPrn();
				return ((PropRipPrn)instance);

			}

		}

		public static PropRipCut propRipCut {
			get {
			
				var instance = PropResource.Loader.GetRipCut();
				return ((PropRipCut)instance);

			}

		}

		public static PropResourceDef propResourceDef {
			get {
			
				var instance = PropResource.Loader.GetResourceDef();
				return ((PropResourceDef)instance);

			}

		}

	}

}
