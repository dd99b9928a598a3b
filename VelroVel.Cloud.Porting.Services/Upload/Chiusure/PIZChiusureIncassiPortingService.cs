using VelroVel.Cloud.Core.Dto.Chiusura.ChiusuraIncasso;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Chiusure
{
    /// <summary>
    /// Gli incassi delle chiusure di cassa (PIZ_Chiusure_Incassi). La chiusura e la modalità di incasso che il cloud
    /// non ha restano a 0: il rest service aggiunge il pagamento mancante o scarta la riga.
    /// </summary>
    public class PIZChiusureIncassiPortingService : BaseUploadPortingService<ChiusureIncassiObject, ChiusureIncassiObject, ChiusuraIncassoDto>
    {
        /// <summary>
        /// Le colonne comuni alle righe delle chiusure: la testata, la modalità di incasso del pagamento, la valuta
        /// aziendale e il pagamento DUE.
        /// </summary>
        internal const string ColonneChiusura =
            "ISNULL((SELECT IdCloud FROM PIZ_Chiusure_Testate WHERE ID = t.IdChiusura), 0) AS ChiusuraId, " +
            "ISNULL((SELECT IdCloud FROM ModalitaIncasso WHERE Id = t.IdPagamento), 0) AS ModalitaIncassoId, " +
            "(SELECT IdCloud FROM tabValute WHERE Valuta = (SELECT TOP 1 Valore FROM tabImpostazioni WHERE descrizione = 'ValutaAziendale')) AS ValutaId, " +
            "t.IdPagamento AS IdPagamentoNonInAnagrafica, t.IdTipoPagamento AS IdTipoPagamentoNonInAnagrafica";

        public PIZChiusureIncassiPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "PIZ_Chiusure_Incassi";

        protected override string[] ChiaviTabellaDue => new[] { "ID" };

        protected override string ColonneDto => ColonneChiusura;

        public override ChiusureIncassiObject FromDbToDtoInsert(DueKeyWrapper dueKeyWrapper, ChiusuraIncassoDto entityDto = null)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            return rigaDue == null ? null : Popola(new ChiusureIncassiObject { ChiusuraIncassoDtoSave = FromRigaDue<ChiusuraIncassoDtoSave>(rigaDue, entityDto) }, rigaDue);
        }

        public override ChiusureIncassiObject FromDbToDtoUpdate(DueKeyWrapper dueKeyWrapper, ChiusuraIncassoDto entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }

        /// <summary>
        /// Aggiunge alle modalità di incasso DUE il pagamento che una chiusura usa e che non c'è, con la descrizione del
        /// suo tipo di pagamento; restituisce la sua chiave.
        /// </summary>
        public int AddPagamentoMancante(int idPagamento, int idTipoPagamento)
        {
            EseguiDue(ContextChangeTracking +
                "INSERT INTO ModalitaIncasso (Id, IdTipoPagamento, Descrizione) SELECT @IdPagamento, @IdTipoPagamento, " +
                "ISNULL((SELECT Descrizione FROM tabTipoPagamenti WHERE IdPagamento = @IdTipoPagamento), CAST(@IdPagamento AS nvarchar(20)))",
                new { IdPagamento = idPagamento, IdTipoPagamento = idTipoPagamento });

            return idPagamento;
        }
    }
}
