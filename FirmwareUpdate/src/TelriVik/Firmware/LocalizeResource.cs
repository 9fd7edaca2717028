/*
 * The resource text PrinterConditionManager compares a printer's model name with to give it the
 * Model300000 condition (the model whose firmware is updated in Step3, with its initialize picture).
 * Its resource file is not among the parts: the value is a plain one that follows from its name.
 */
namespace TelriVik.Firmware
{
    internal class LocalizeResource
    {
        internal static string fw_model_300000 { get { return "300000"; } }
    }
}
