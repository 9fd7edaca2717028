/*
 * Holds one LiteralLocalizer and one MsgLocalizer in static fields, each created on first use, so
 * every caller of the two properties shares the same instances.
 */
namespace RenteLio.Localize
{
	/// <summary>
	/// Shared localizer instances
	/// </summary>

	public class PropLocalize
	{
		private static LiteralLocalizer _propLiteral = null;
		private static MsgLocalizer _propMessage = null;
		
		public static LiteralLocalizer propLiteral
		{
			get
			{
                // The first read creates the instance; later reads return that same object.
                if (_propLiteral == null)
                {
					_propLiteral = new LiteralLocalizer();
				}
				return (LiteralLocalizer)_propLiteral ; 
			} // get


		}

		public static MsgLocalizer propMessage
		{
			get
			{
				if (_propMessage == null)
				{
					_propMessage = new MsgLocalizer();
				}
				return (MsgLocalizer)_propMessage; 
			} // get
		}

		public PropLocalize()
		{
		
		}
	}
}
