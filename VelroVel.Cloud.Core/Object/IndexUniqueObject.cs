using VelroVel.Cloud.Core.Entities.Base;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace VelroVel.Cloud.Core.Object
{
    /// <summary>
    /// Describes one unique index of TEntity: its name, the field values keyed by column, and an
    /// expression matching the same row.
    /// </summary>
    public class IndexUniqueObject<TEntity>
    where TEntity : BaseEntity
    {
        public IndexUniqueObject()
        {
            // Starts empty so field values can be added one at a time.
            IndexUniqueFieldsDictionary = new Dictionary<string, object>();
        }

        /// <summary>
        /// Nome della constraint che voglio intercettare
        /// </summary>
        public string IndexUniqueName { get; set; }

        /// <summary>
        /// Nome del campo a db (IndexUniqueKey) - valore del campo a db rappresentato da object
        /// </summary>
        public IDictionary<string, object> IndexUniqueFieldsDictionary { get; set; }

        /// <summary>
        /// effettivo oggetto che rappresenta la constraint
        /// </summary>
        public Expression<Func<TEntity, bool>> IndexUniqueExpression { get; set; }

    }
}
