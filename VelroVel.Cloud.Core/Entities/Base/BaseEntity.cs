/*
 * Supplies the fields that every persisted entity shares: identity, creation, change and deletion
 * timestamps with usernames, state flags, a weight, distribution fields and a concurrency token.
 * Further [NotMapped] properties carry per-operation state only on the in-memory object.
 */
using VelroVel.Cloud.Core.Utilities;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelroVel.Cloud.Core.Entities.Base
{
    public class BaseEntity
    {
        /// <summary>
        /// Passes this instance to DeepCopyByExpressionTrees.DeepCopyByExpressionTree and returns
        /// the result as object, so callers must cast the copy back to the entity type.
        /// </summary>
        public object DeepCopy()
        {
            return DeepCopyByExpressionTrees.DeepCopyByExpressionTree(this);
        }

        public long Id { get; set; }
        public DateTime DataCreaz { get; set; }
        public DateTime? DataMod { get; set; }
        public DateTime? DataEliminazione { get; set; }
        public string UsernameCreaz { get; set; }
        public string UsernameMod { get; set; }
        public bool IsEliminato { get; set; }
        public bool IsBloccato { get; set; }
        /// <summary>
        /// These defaults differ from the CLR defaults: a new entity starts with Peso 50 and
        /// IsVisibile true, not 0 and false.
        /// </summary>
        public int Peso { get; set; } = 50;
        public bool IsDistribuibile { get; set; }
        public bool IsVisibile { get; set; } = true;

        //Campi per la distribuzione
        public string ChiaveRaccordo { get; set; }

        public string UtenteRaccordo { get; set; }

        /// <summary>
        /// [Timestamp] marks RowVersion as a row-version concurrency token. Entity Framework then
        /// rejects an update whose stored value no longer matches the one read, instead of
        /// overwriting it.
        /// </summary>
        [Timestamp]
        public byte[] RowVersion { get; set; }

        public bool IsEsclusivoRistorazione { get; set; }
        public bool IsEsclusivoRetail { get; set; }

        //Campi non mappati
        [NotMapped]
        public bool IsAggiornaChiaveRaccordoNotTracking { get; set; }

        [NotMapped]
        public object DatiUlteriori { get; set; }

        [NotMapped]
        public IudOperationType IudOperationType { get; set; }

        [NotMapped]
        public bool IsDoNotAddToContext { get; set; }

        [NotMapped]
        public bool IsDoNotCalculateGiacenza { get; set; }
    }
}
