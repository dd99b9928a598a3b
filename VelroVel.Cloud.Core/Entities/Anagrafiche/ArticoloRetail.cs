using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    /// <summary>
    /// Retail measurements for an article; each measure has its own nullable unit key.
    /// </summary>
    public class ArticoloRetail : BaseAziendaCodiceEntity
    {
        public virtual Articolo Articolo { get; set; }
        public long ArticoloId { get; set; }

        /// <summary>
        /// Peso netto dell'articolo inteso come 2 (mi serve questo per calcolare il costo iniziale a KiloGrammo per dare la giusta 
        /// proporzione al costo dell'intero articolo
        /// </summary>
        public decimal? PesoNettoArticolo { get; set; }
        /// <summary>
        /// Unit√† di misura del netto effewttivo dell'articolo
        /// </summary>
        public virtual UnitaMisura UnitaMisuraPesoNettoArticolo { get; set; }
        public long? UnitaMisuraPesoNettoArticoloId { get; set; }

        /// <summary>
        /// Esempio: una CASSA di KIWI PESA 10KG e un NETTO KIWI di 600 GR, quest'ultimo di fatto dovr√† essere caricato a magazzino
        /// </summary>
        public decimal? PesoLordoArticolo { get; set; }
        /// <summary>
        /// Unit√† di misura del lordo dell'articolo
        /// </summary>
        public virtual UnitaMisura UnitaMisuraPesoLordoArticolo { get; set; }
        public long? UnitaMisuraPesoLordoArticoloId { get; set; }

        /// <summary>
        /// Esempio: una CARTONCINO di PROSECCO PESA gr. 120, di cui effettivo PROSECCO pari a ml. 100
        /// </summary>
        public decimal? TaraArticolo { get; set; }
        /// <summary>
        /// Unit√† di misura del lordo dell'articolo
        /// </summary>
        public virtual UnitaMisura UnitaMisuraTaraArticolo { get; set; }
        public long? UnitaMisuraTaraArticoloId { get; set; }

        /// <summary>
        /// Volume esatto dell'articolo - Es. se ho delle cipolle che PESANO 30 Gr. di cui il loro VOLUME √® di 20 ml.., allora
        /// prender√≤ il VOLUME GR. 20 come riferimento per il calcolo dei costi
        /// Il volume pu√≤ essere prezioso per calcolare il volume disponibile effettivo tra quello che abbiamo a magazzino e 
        /// quello necessario per fare dei calcoli accurati sulle disponibilit√† aggiunte o da aggiungere
        /// </summary>
        public decimal? VolumeArticolo { get; set; }
        /// <summary>
        /// Unit√† di misura del volume dell'articolo
        /// </summary>
        public virtual UnitaMisura UnitaMisuraVolumeArticolo { get; set; }
        public long? UnitaMisuraVolumeArticoloId { get; set; }

        /// <summary>
        /// Height, width and depth follow the same value and unit pairing.
        /// </summary>
        public decimal? AltezzaArticolo { get; set; }
        /// <summary>
        /// Unit√† di misura del volume dell'articolo
        /// </summary>
        public virtual UnitaMisura UnitaMisuraAltezzaArticolo { get; set; }
        public long? UnitaMisuraAltezzaArticoloId { get; set; }

        public decimal? LarghezzaArticolo { get; set; }
        /// <summary>
        /// Unit√† di misura del volume dell'articolo
        /// </summary>
        public virtual UnitaMisura UnitaMisuraLarghezzaArticolo { get; set; }
        public long? UnitaMisuraLarghezzaArticoloId { get; set; }

        public decimal? ProfonditaArticolo { get; set; }
        /// <summary>
        /// Unit√† di misura del volume dell'articolo
        /// </summary>
        public virtual UnitaMisura UnitaMisuraProfonditaArticolo { get; set; }
        public long? UnitaMisuraProfonditaArticoloId { get; set; }
        

        /// <summary>
        /// Optional season period and year.
        /// </summary>
        public virtual StagionePeriodo StagionePeriodo { get; set; }
        public long? StagionePeriodoId { get; set; }
        public virtual StagioneAnno StagioneAnno { get; set; }
        public long? StagioneAnnoId { get; set; }


        /// <summary>
        /// Se il prodotto viene venduto usto (es. lacci di scarpe) indicare quante confezioni servono per raggggiungere questa quanttÈ
        /// NB: quantitaDefault dovr‡ essere IMPOSTATA CON CAMPO CALCOLATO O ALMENO ASSICURA ATA CHE IL CAMPO SIA SEMPRE UGUALE A 1 QUANDO
        /// QUESTA COLONNA VIENE IMPOSTATA! 
        /// </summary>
        public decimal? NumeroConfezioni { get; set; }
        public virtual UnitaMisura UnitaMisuraNumeroConfezioni { get; set; }
        public long? UnitaMisuraNumeroConfezioniId { get; set; }        
    }
}
