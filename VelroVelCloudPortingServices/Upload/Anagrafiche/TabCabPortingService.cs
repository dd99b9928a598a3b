using System;
using System.Data.SqlClient;
using VelroVel.Cloud.Core.Dto.Anagrafiche.BancaCab;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Gli sportelli delle banche per codici ABI e CAB (tabcab); la banca è quella del codice ABI.
    /// </summary>
    public class TabCabPortingService : BaseUploadPortingService<BancaCabDtoSave, BancaCabDtoSave, BancaCabDto>
    {
        public TabCabPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabcab";

        protected override string[] ChiaviTabellaDue => new[] { "idAbiCab" };

        protected override string ColonneDto => "t.Cab AS Codice, (SELECT TOP 1 IdCloud FROM tabAbi WHERE Abi = t.Abi) AS BancaAbiId";

        /// <summary>
        /// Aggiunge a tabcab lo sportello di una banca del cliente che non c'è; restituisce la sua chiave.
        /// </summary>
        public int AddCabMancante(string abi, string cab)
        {
            using (var connection = new SqlConnection(ConnectionString))
            using (var command = new SqlCommand(ContextChangeTracking + "INSERT INTO tabcab (Abi, Cab) OUTPUT INSERTED.idAbiCab VALUES (@Abi, @Cab)", connection))
            {
                command.Parameters.AddWithValue("@Abi", (object)abi ?? DBNull.Value);
                command.Parameters.AddWithValue("@Cab", (object)cab ?? DBNull.Value);
                connection.Open();
                return Convert.ToInt32(command.ExecuteScalar());
            }
        }
    }
}
