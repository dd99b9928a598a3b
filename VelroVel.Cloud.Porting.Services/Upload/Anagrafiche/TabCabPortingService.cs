using System;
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
            return Convert.ToInt32(EseguiDue(ContextChangeTracking + "INSERT INTO tabcab (Abi, Cab) OUTPUT INSERTED.idAbiCab VALUES (@Abi, @Cab)", new { Abi = abi, Cab = cab }));
        }
    }
}
