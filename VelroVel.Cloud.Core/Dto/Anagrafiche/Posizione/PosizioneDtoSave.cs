/*
 * Save shape of a position: every id, flag, size and coordinate of PosizioneDto except Path and
 * the text fields. PosizionePadreId, AreaCompetenzaId, ListinoId, MagazzinoId and ImpostaId are
 * nullable, so each link is optional. When omitted, the ints and bools arrive as 0 and false, and
 * both enums as their zero value.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Posizione
{
    public class PosizioneDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public long? PosizionePadreId { get; set; }
        public long? AreaCompetenzaId { get; set; }
        public PosizioneType PosizioneType { get; set; }
        public long? ListinoId { get; set; }
        public long? MagazzinoId { get; set; }
        public bool IsInserimentoAutomaticoCoperto { get; set; }
        public bool IsTavoloBanco { get; set; }
        public long? ImpostaId { get; set; }
        public int NumeroCoperti { get; set; }
        public bool IsAttivaInserimentoAutomaticoCoperti { get; set; }
        public string DescrizioneBackup { get; set; }
        public int Altezza { get; set; }
        public int Larghezza { get; set; }
        public int PosizioneX { get; set; }
        public int PosizioneY { get; set; }
        public FormaGeometricaType FormaGeometricaType { get; set; }
        public bool IsNonStampareComanda { get; set; }
        public bool IsCopertiObbligatori { get; set; }
        public string BarcodeTavolo { get; set; }
    }
}
