/*
 * Lists the three ways to handle diagnoses, each with an explicit numeric value.
 */
using fenlaNex.Connect.GDT.BL.Common.Configuration;

namespace fenlaNex.Connect.GDT.BL.Import.Configuration
{
    public enum DiagnosesAction
    {
        PerDialog = 0,
        ApplyAll = 1,
        RemoveAll = 2,
    }
}
