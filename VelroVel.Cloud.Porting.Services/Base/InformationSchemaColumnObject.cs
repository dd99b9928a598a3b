namespace VelroVel.Cloud.Porting.Services.Base
{
    /// <summary>
    /// Una colonna di INFORMATION_SCHEMA.COLUMNS del database DUE, tenuta dal download.
    /// </summary>
    public class InformationSchemaColumnObject
    {
    }
}
