/*
 * Save shape for a Listino, matching ListinoDto without the flattened parent strings and the type
 * description.
 */
using System;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Listino
{
    public class ListinoDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public long? ListinoPadreId { get; set; }
        public long? ValutaId { get; set; }
        public DateTime? DataInizioValidita { get; set; }
        public DateTime? DataFineValidita { get; set; }
        /// <summary>
        /// IsPredefinito, IsWeb and IsWebPredefinito are independent booleans. This type enforces
        /// no link between them and no uniqueness of a default.
        /// </summary>
        public bool IsPredefinito { get; set; }
        public bool IsWeb { get; set; }
        public bool IsWebPredefinito { get; set; }
        public string Note { get; set; }
        public TipologiaListinoType TipologiaListinoType { get; set; }   
    }
}
