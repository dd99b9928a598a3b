/*
 * Describes shipping details for a document: goods appearance, who handles transport, shipping
 * terms, carrier, departure time, and gross weight, net weight, volume and parcel count. Each
 * measure has its own optional unit of measure, and there are free-text notes. PreventivoTrasporto
 * inherits it.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;
namespace VelroVel.Cloud.Core.Entities.Documenti.Base
{
    public class BaseTrasportoDocumentoEntity : BaseAziendaEntity
    {
        /// <summary>
        /// Every value and key here is nullable, so a transport record can be saved with any of
        /// them empty.
        /// </summary>
        public virtual AspettoBene AspettoBene { get; set; }
        public long? AspettoBeneId { get; set; }

        public virtual CuraTrasporto CuraTrasporto { get; set; }
        public long? CuraTrasportoId { get; set; }

        public virtual PortoSpedizione PortoSpedizione { get; set; }
        public long? PortoSpedizioneId { get; set; }

        public virtual Soggetto SoggettoVettore { get; set; }
        public long? SoggettoVettoreId { get; set; }

        public DateTime? DataOraPartenza { get; set; }
        /// <summary>
        /// Each measure is paired with its own UnitaMisura reference, and the decimal alone carries
        /// no unit. PesoLordo of 12.5 means nothing until UnitaMisuraPesoLordoId is read with it.
        /// </summary>
        public decimal? PesoLordo { get; set; }

        public virtual UnitaMisura UnitaMisuraPesoLordo { get; set; }
        public long? UnitaMisuraPesoLordoId { get; set; }

        public decimal? PesoNetto { get; set; }

        public virtual UnitaMisura UnitaMisuraPesoNetto { get; set; }
        public long? UnitaMisuraPesoNettoId { get; set; }

        public decimal? Volume { get; set; }

        public virtual UnitaMisura UnitaMisuraVolume { get; set; }
        public long? UnitaMisuraVolumeId { get; set; }

        public decimal? NumeroColli { get; set; }

        public virtual UnitaMisura UnitaMisuraNumeroColli { get; set; }
        public long? UnitaMisuraNumeroColliId { get; set; }

        public string NotePerVettore { get; set; }
        public string NoteTrasporto { get; set; }
    }
}
