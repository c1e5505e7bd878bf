namespace Garvedex.ViewModels
{
    /// <summary>
    /// Result codes of the searches (LaboratoryHelper, LinqFilterHelper) and of the patient export
    /// (ExportImportHelper.ExportPatients).
    /// </summary>
    public enum Feedback
    {
        SearchSuccess = 0,
        ConversionSuccess = 0,
        Error = 1,
        InvalidSyntaxError = 2,
        ConversionError = 3,
        ClassNotFoundError = 11,
        WrongPropertyNameError = 12,
        WrongMethodNameError = 13
    }
}
