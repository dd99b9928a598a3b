using System;
using VelroVel.Cloud.Core.Dto.Anagrafiche.BancaAbi;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le banche per codice ABI (tabAbi); il codice ABI è il codice della banca nel cloud.
    /// </summary>
    public class TabAbiPortingService : BaseUploadPortingService<BancaAbiDtoSave, BancaAbiDtoSave, BancaAbiDto>
    {
        public TabAbiPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabAbi";

        protected override string[] ChiaviTabellaDue => new[] { "idAbi" };

        protected override string ColonneDto => "t.Abi AS Codice";

        /// <summary>
        /// Aggiunge a tabAbi il codice ABI di una banca del cliente che non c'è; restituisce la sua chiave.
        /// </summary>
        public int AddAbiMancante(string abi)
        {
            return Convert.ToInt32(EseguiDue(ContextChangeTracking + "INSERT INTO tabAbi (Abi) OUTPUT INSERTED.idAbi VALUES (@Abi)", new { Abi = abi }));
        }
    }
}
