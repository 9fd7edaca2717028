/*
 * Keeps one shared IfWzdMainFormInterrupt reference in a static field.
 */
namespace SolmeBex
{
    public sealed class InstanceMainForm
    {
        private static volatile IfWzdMainFormInterrupt k = null;

        private static object l = new object();

        public static IfWzdMainFormInterrupt WzdMainFormInterrupt
        {
            // Any assignment is ignored while a non-null value is already stored.
            set { if (k == null) { lock (l) { k = value; } } }
            get { return k; }
        }
    }
}
