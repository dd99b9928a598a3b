namespace VelroVel.Cloud.Porting.Services.Base.Rest
{
    /// <summary>
    /// La richiesta al cloud delle chiavi DUE di una tabella escluse dal caricamento forzato.
    /// </summary>
    public class ExcludedPortingIdsRequest
    {
        public string TabellaDue { get; set; }
    }
}
