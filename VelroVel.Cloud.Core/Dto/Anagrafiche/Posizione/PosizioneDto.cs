/*
 * Read-side position record under an optional parent position. It has optional links to a price
 * list, warehouse, tax and area, cover settings, and a box (PosizioneX, PosizioneY, Larghezza,
 * Altezza) with a geometric shape. Text for the linked records and enum values comes along, which
 * the save shape does not carry.
 */
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Posizione
{
    public class PosizioneDto : BaseAziendaEntityDto
    {
        /// <summary>
        /// Text for the linked records and the two enum values; PosizioneDtoSave has none of these,
        /// nor Path.
        /// </summary>
        public string ListinoDescrizione { get; set; }
        public string MagazzinoDescrizione { get; set; }
        public string ImpostaDescrizione { get; set; }
        public string PosizionePadreDescrizione { get; set; }
        public string FormaGeometricaTypeDescrizione { get; set; }
        public string PosizioneTypeDescrizione { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public long? PosizionePadreId { get; set; }
        public long? AreaCompetenzaId { get; set; }
        public PosizioneType PosizioneType { get; set; }
        public long? ListinoId { get; set; }
        public long? MagazzinoId { get; set; }
        public bool IsInserimentoAutomaticoCoperto { get; set; }
        public bool IsTavoloBanco { get; set; }
        public long? ImpostaId { get; set; }
        /// <summary>
        /// Not nullable, so a position with no cover count set reads 0.
        /// </summary>
        public int NumeroCoperti { get; set; }
        public bool IsAttivaInserimentoAutomaticoCoperti { get; set; }
        public string DescrizioneBackup { get; set; }
        public int Altezza { get; set; }
        public int Larghezza { get; set; }
        public int PosizioneX { get; set; }
        public int PosizioneY { get; set; }
        public FormaGeometricaType FormaGeometricaType { get; set; }
        public bool IsNonStampareComanda { get; set; }
        public string BarcodeTavolo { get; set; }
        public bool IsCopertiObbligatori { get; set; }
        public string Path { get; set; }
    }
}
