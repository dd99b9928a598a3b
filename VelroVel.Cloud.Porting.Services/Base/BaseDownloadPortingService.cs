using System.Collections.Generic;
using System.Linq;

namespace VelroVel.Cloud.Porting.Services.Base
{
    /// <summary>
    /// La base dei servizi che scrivono nella tabella DUE TabellaDue le entità scaricate dal cloud. La riga DUE di
    /// un'entità è quella con il suo IdCloud; le scritture portano il contesto di change tracking del download, che
    /// l'upload salta.
    /// </summary>
    public abstract class BaseDownloadPortingService<TEntityDto> : BaseDALService
    {
        public const string ContextChangeTrackingDownload = "\nDECLARE @context varbinary(128) = CONVERT(VARBINARY(128), N'VelroVel.Cloud.Porting.Download'); \nWITH CHANGE_TRACKING_CONTEXT(@context) ";

        protected BaseDownloadPortingService(OptionManagerIdentifier optionManagerIdentifier, string tabellaDue) : base(optionManagerIdentifier)
        {
            TabellaDue = tabellaDue;
        }

        public string TabellaDue { get; }

        /// <summary>
        /// La colonna della chiave intera della tabella DUE.
        /// </summary>
        protected abstract string ChiaveTabellaDue { get; }

        /// <summary>
        /// Le colonne DUE che l'entità cloud valorizza, con i loro valori.
        /// </summary>
        protected abstract Dictionary<string, object> FromDtoToDb(TEntityDto entityDto);

        /// <summary>
        /// Aggiorna la riga DUE dell'entità cloud, o la inserisce se manca, con il contesto del download su ogni
        /// scrittura; restituisce la chiave di raccordo della riga nel formato dell'upload ("tabX.IdX:{0}").
        /// </summary>
        public string InsertOrUpdate(long idCloud, TEntityDto entityDto)
        {
            var colonne = FromDtoToDb(entityDto);
            var nomi = colonne.Keys.ToList();
            var parametri = nomi.Select((nome, i) => (nome, i)).ToDictionary(x => $"Valore{x.i}", x => colonne[x.nome]);
            parametri["IdCloud"] = idCloud;
            var chiave = EseguiDue(ContextChangeTrackingDownload +
                $"UPDATE {TabellaDue} SET {string.Join(", ", nomi.Select((x, i) => $"{x} = @Valore{i}"))} WHERE IdCloud = @IdCloud;" +
                $"\nWITH CHANGE_TRACKING_CONTEXT(@context) INSERT INTO {TabellaDue} ({string.Join(", ", nomi)}, IdCloud) SELECT {string.Join(", ", nomi.Select((x, i) => $"@Valore{i}"))}, @IdCloud WHERE NOT EXISTS (SELECT 1 FROM {TabellaDue} WHERE IdCloud = @IdCloud);" +
                $"\nSELECT {ChiaveTabellaDue} FROM {TabellaDue} WHERE IdCloud = @IdCloud", parametri);
            return $"{TabellaDue}.{ChiaveTabellaDue}:{chiave}";
        }

        /// <summary>
        /// Cancella la riga DUE dell'entità cloud eliminata.
        /// </summary>
        public void Delete(long idCloud)
        {
            EseguiDue($"{ContextChangeTrackingDownload}DELETE FROM {TabellaDue} WHERE IdCloud = @IdCloud", new { IdCloud = idCloud });
        }

        /// <summary>
        /// La chiave della riga DUE di un'altra entità cloud già scaricata, per i riferimenti; null se manca.
        /// </summary>
        protected object GetChiaveDue(string tabellaDue, string chiaveTabellaDue, long? idCloud)
        {
            return idCloud == null ? null : EseguiDue($"SELECT {chiaveTabellaDue} FROM {tabellaDue} WHERE IdCloud = @IdCloud", new { IdCloud = idCloud });
        }
    }
}
