using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ORM;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.PIZTabPietanze;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le variazioni (PIZ_tabVariazioni), articoli come le pietanze, nella categoria del loro tipo di variazione. Le
    /// ricette in cui entrano sono quelle di PIZ_tabIngredientiVariazioni, caricate da quella tabella.
    /// </summary>
    public class PIZTabVariazioniPortingService : PIZTabPietanzePortingService
    {
        public PIZTabVariazioniPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "PIZ_tabVariazioni";

        protected override string[] ChiaviTabellaDue => new[] { "idVariazione" };

        protected override string ColonneDto =>
            "CAST(t.idVariazione AS nvarchar(20)) AS Codice, (SELECT IdCloud FROM PIZ_tabTipoVariazioni WHERE idTipoVariazione = t.IdTipoVariazione) AS CategoriaId, " +
            "(SELECT IdCloud FROM tabAliquoteIva WHERE Codice = t.CodiceIva) AS ImpostaId, (SELECT IdCloud FROM tabUM WHERE UM = t.UM) AS UnitaMisuraVenditaId, " +
            "CAST(1 AS bit) AS IsVendita, CAST(1 AS bit) AS IsVariazione";

        /// <summary>
        /// La riga DUE, per le anagrafiche a cui rimanda; null se non c'è più.
        /// </summary>
        public new PIZ_tabVariazioni GetRecordDue(DueKeyWrapper dueKeyWrapper)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            return rigaDue == null ? null : Popola(new PIZ_tabVariazioni(), rigaDue);
        }
    }
}
