/*
 * One porting mapping row: a new id beside the source record's id, code, company id, foreign key,
 * linking key and deletion date, all optional.
 */
using System;

namespace VelroVel.Cloud.Core.Entities.Porting
{
    public class AssociationObject
    {
        public long? IdNuovo { get; set; }
        public long? IdDiOrigine { get; set; }
        public string CodiceDiOrigine { get; set; }
        public long? ForeignKeyId1 { get; set; }
        public long? AziendaIdDiOrigine { get; set; }
        public string ChiaveRaccordoDiOrigine { get; set; }
        public DateTime? DataEliminazioneDiOrigine { get; set; }
    }
}
