using System.Collections.Generic;
using System.Data.SqlClient;
using VelroVel.Cloud.Core.Dto.Pagamenti.Pagamento;
using VelroVel.Cloud.Core.Dto.Pagamenti.PagamentoModalitaIncasso;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Pagamenti
{
    /// <summary>
    /// I tipi di pagamento (tabTipoPagamenti), con i legami alle modalità di incasso (ModalitaIncasso) del tipo, nel
    /// loro ordine; i legami portano la chiave di raccordo del pagamento, con cui il rest service li cancella.
    /// </summary>
    public class TabTipoPagamentiPortingService : BaseUploadPortingService<TabTipoPagamentiPortingSaveObject, TabTipoPagamentiPortingSaveObject, PagamentoDto>
    {
        public TabTipoPagamentiPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabTipoPagamenti";

        protected override string[] ChiaviTabellaDue => new[] { "IdPagamento" };

        protected override string ColonneDto => "CAST(t.IdPagamento AS nvarchar(20)) AS Codice";

        public override TabTipoPagamentiPortingSaveObject FromDbToDtoInsert(DueKeyWrapper dueKeyWrapper, PagamentoDto entityDto = null)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            if (rigaDue == null)
            {
                return null;
            }

            var pagamentoModalitaIncassoDtoSave = new List<PagamentoModalitaIncassoDtoSave>();
            using (var connection = new SqlConnection(ConnectionString))
            using (var command = new SqlCommand("SELECT IdCloud FROM ModalitaIncasso WHERE IdTipoPagamento = @IdPagamento AND IdCloud IS NOT NULL ORDER BY Id", connection))
            {
                command.Parameters.AddWithValue("@IdPagamento", dueKeyWrapper.IntKeys[0]);
                connection.Open();
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        pagamentoModalitaIncassoDtoSave.Add(new PagamentoModalitaIncassoDtoSave
                        {
                            ModalitaIncassoId = reader.GetInt64(0),
                            Priorita = pagamentoModalitaIncassoDtoSave.Count + 1,
                            ChiaveRaccordo = (string)rigaDue["ChiaveRaccordo"]
                        });
                    }
                }
            }

            return new TabTipoPagamentiPortingSaveObject
            {
                PagamentoDtoSave = FromRigaDue<PagamentoDtoSave>(rigaDue, entityDto),
                PagamentoModalitaIncassoDtoSave = pagamentoModalitaIncassoDtoSave
            };
        }

        public override TabTipoPagamentiPortingSaveObject FromDbToDtoUpdate(DueKeyWrapper dueKeyWrapper, PagamentoDto entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }
    }
}
