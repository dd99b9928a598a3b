using System;
using System.Linq;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Barcode;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabBarcode
{
    /// <summary>
    /// I barcode (tabBarcode), per codice: ognuno è del prodotto del suo articolo e delle sue tre varianti.
    /// </summary>
    public class TabBarcodePortingService : BaseUploadPortingService<BarcodeDtoSave, BarcodeDtoSave, BarcodeDto>
    {
        public TabBarcodePortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabBarcode";

        protected override string[] ChiaviTabellaDue => new string[0];

        protected override string ChiaveStringTabellaDue => "BarCode";

        protected override string ColonneDto => "t.BarCode AS Codice";

        /// <summary>
        /// Il barcode con le chiavi del suo prodotto: articolo e tre varianti, nell'ordine di tabarticoli_varianti; null se
        /// il barcode non c'è più.
        /// </summary>
        public DueKeyWrapper GetChiaviBarcodeFromChiaveTabellaDue(string barcode)
        {
            var riga = LeggiRigheDue("SELECT IdArticolo, idVariante1, idVariante2, idVariante3 FROM tabBarcode WHERE BarCode = @BarCode", new { BarCode = barcode }).FirstOrDefault();
            return riga == null ? null : new DueKeyWrapper { StringKey = barcode, IntKeys = riga.Properties().Select(x => x.Value.ToObject<int>()).ToArray() };
        }

        /// <summary>
        /// Tocca l'articolo del barcode senza il contesto del porting, così il prossimo caricamento porta nel cloud il suo
        /// prodotto.
        /// </summary>
        public void AggiornaTabArticoli(string barcode)
        {
            EseguiDue("UPDATE tabArticoli SET IdCloud = IdCloud WHERE idArticolo = (SELECT TOP 1 IdArticolo FROM tabBarcode WHERE BarCode = @BarCode)", new { BarCode = barcode });
        }
    }
}
