/*
 * Three shapes for a UnitaMisuraConversione. An IudSave shape and a plain save shape declare the
 * same members and differ only in base class. A read shape adds Codice, plus display codes and
 * descriptions for both units and for the optional Articolo.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoIudSave;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using System;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.UnitaMisuraConversione
{
    public class UnitaMisuraConversioneDtoIudSave : BaseCodiceDtoIudSave
    {
        /// <summary>
        /// Both unit ids are required longs, and nothing here stops UnitaMisuraDaId and
        /// UnitaMisuraAId from being equal.
        /// </summary>
        public long UnitaMisuraDaId { get; set; }
        public long UnitaMisuraAId { get; set; }
        /// <summary>
        /// CoefficienteMoltiplicativo is a non-nullable decimal, so an unset value is 0; these
        /// shapes only carry it and apply it nowhere.
        /// </summary>
        public decimal CoefficienteMoltiplicativo { get; set; }
        public DateTime? DataOraInizioValidita { get; set; }
        public DateTime? DataOraFineValidita { get; set; }
        /// <summary>
        /// A null ArticoloId leaves the conversion without an Articolo link, and the two validity
        /// bounds above are optional in the same way.
        /// </summary>
        public long? ArticoloId { get; set; }
    }

    public class UnitaMisuraConversioneDtoSave : BaseCodiceDtoSave
    {
        public long UnitaMisuraDaId { get; set; }
        public long UnitaMisuraAId { get; set; }
        public decimal CoefficienteMoltiplicativo { get; set; }
        public DateTime? DataOraInizioValidita { get; set; }
        public DateTime? DataOraFineValidita { get; set; }
        public long? ArticoloId { get; set; }
    }

    public class UnitaMisuraConversioneDto : BaseAziendaEntityDto
    {
        public string ArticoloCategoriaDescrizione { get; set; }
        public string ArticoloDescrizione { get; set; }
        public string UnitaMisuraDaDescrizione { get; set; }
        public string UnitaMisuraADescrizione { get; set; }
        public string UnitaMisuraDaCodice { get; set; }
        public string UnitaMisuraACodice { get; set; }
        public string ArticoloCodice { get; set; }
        public string Codice { get; set; }
        public long UnitaMisuraDaId { get; set; }
        public long UnitaMisuraAId { get; set; }
        public decimal CoefficienteMoltiplicativo { get; set; }
        public DateTime? DataOraInizioValidita { get; set; }
        public DateTime? DataOraFineValidita { get; set; }
        public long? ArticoloId { get; set; }
    }
}
