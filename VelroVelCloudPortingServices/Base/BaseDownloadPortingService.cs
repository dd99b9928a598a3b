namespace VelroVel.Cloud.Porting.Services.Base
{
    /// <summary>
    /// La base dei servizi che scrivono nella tabella DUE TabellaDue le entità scaricate dal cloud.
    /// </summary>
    public abstract class BaseDownloadPortingService<TEntityDto> : BaseDALService
    {
        protected BaseDownloadPortingService(OptionManagerIdentifier optionManagerIdentifier, string tabellaDue) : base(optionManagerIdentifier)
        {
            TabellaDue = tabellaDue;
        }

        public string TabellaDue { get; }
    }
}
