using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace VelroVel.Cloud.Porting.Services.Base
{
    /// <summary>
    /// La base dei servizi di upload di una tabella DUE con chiave intera: legge le chiavi, l'IdCloud di una riga e la
    /// riga da un IdCloud, e scrive l'IdCloud restituito dal cloud con il contesto di change tracking del porting.
    /// Ogni tabella dà il proprio nome, le colonne della chiave e la conversione della riga nei DTO del cloud.
    /// </summary>
    public abstract class BaseUploadPortingService<TEntityDtoSaveInsert, TEntityDtoSaveUpdate, TEntityDto> : BaseDALService
        where TEntityDtoSaveInsert : class
        where TEntityDtoSaveUpdate : class
        where TEntityDto : class
    {
        protected BaseUploadPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        public OptionManagerIdentifier OptionManagerIdentifier => _optionManagerIdentifier;

        protected abstract string TabellaDue { get; }

        /// <summary>
        /// Le colonne della chiave, nell'ordine di DueKeyWrapper.IntKeys.
        /// </summary>
        protected abstract string[] ChiaviTabellaDue { get; }

        /// <summary>
        /// La chiave di raccordo tra la riga DUE e l'entità cloud, da riempire con le chiavi: "tabX.IdX:{0}".
        /// </summary>
        public virtual string ChiaveRaccordo => $"{TabellaDue}." + string.Join(".", ChiaviTabellaDue.Select((chiave, i) => $"{chiave}:{{{i}}}"));

        #region Chiavi
        /// <summary>
        /// Le chiavi di tutte le righe, o di quelle scelte dalla query della configurazione delle tabelle.
        /// </summary>
        public virtual List<DueKeyWrapper> GetAllId(string queryGetAllId)
        {
            var dueKeyWrappers = new List<DueKeyWrapper>();
            using (var connection = new SqlConnection(ConnectionString))
            using (var command = new SqlCommand(queryGetAllId ?? $"SELECT {string.Join(", ", ChiaviTabellaDue)} FROM {TabellaDue}", connection))
            {
                connection.Open();
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        dueKeyWrappers.Add(new DueKeyWrapper { IntKeys = ChiaviTabellaDue.Select((chiave, i) => Convert.ToInt32(reader[i])).ToArray() });
                    }
                }
            }

            return dueKeyWrappers;
        }

        public virtual long? GetIdCloudFromChiaveTabellaDue(DueKeyWrapper dueKeyWrapper)
        {
            using (var connection = new SqlConnection(ConnectionString))
            using (var command = new SqlCommand($"SELECT IdCloud FROM {TabellaDue} WHERE {WhereChiavi()}", connection))
            {
                AddParametriChiavi(command, dueKeyWrapper);
                connection.Open();
                var idCloud = command.ExecuteScalar();
                return idCloud == null || idCloud == DBNull.Value ? (long?)null : Convert.ToInt64(idCloud);
            }
        }

        public virtual DueKeyWrapper GetChiaveTabellaDueFromIdCloud(long idCloud)
        {
            using (var connection = new SqlConnection(ConnectionString))
            using (var command = new SqlCommand($"SELECT {string.Join(", ", ChiaviTabellaDue)} FROM {TabellaDue} WHERE IdCloud = @IdCloud", connection))
            {
                command.Parameters.AddWithValue("@IdCloud", idCloud);
                connection.Open();
                using (var reader = command.ExecuteReader())
                {
                    return reader.Read()
                        ? new DueKeyWrapper { IntKeys = ChiaviTabellaDue.Select((chiave, i) => Convert.ToInt32(reader[i])).ToArray(), IdCloud = idCloud }
                        : null;
                }
            }
        }

        public virtual void AggiornaIdCloudDue(DueKeyWrapper dueKeyWrapper)
        {
            using (var connection = new SqlConnection(ConnectionString))
            using (var command = new SqlCommand($"{ContextChangeTracking}UPDATE {TabellaDue} SET IdCloud = @IdCloud WHERE {WhereChiavi()}", connection))
            {
                command.Parameters.AddWithValue("@IdCloud", (object)dueKeyWrapper.IdCloud ?? DBNull.Value);
                AddParametriChiavi(command, dueKeyWrapper);
                connection.Open();
                command.ExecuteNonQuery();
            }
        }
        #endregion

        #region Conversioni
        /// <summary>
        /// Il DTO di inserimento della riga; entityDto, quando c'è, è l'entità cloud già letta. Ogni tabella caricata la
        /// implementa.
        /// </summary>
        public virtual TEntityDtoSaveInsert FromDbToDtoInsert(DueKeyWrapper dueKeyWrapper, TEntityDto entityDto = null)
        {
            throw new NotImplementedException($"{GetType().Name}.{nameof(FromDbToDtoInsert)}");
        }

        /// <summary>
        /// Il DTO di aggiornamento della riga, fuso con l'entità cloud entityDto appena letta.
        /// </summary>
        public virtual TEntityDtoSaveUpdate FromDbToDtoUpdate(DueKeyWrapper dueKeyWrapper, TEntityDto entityDto = null)
        {
            throw new NotImplementedException($"{GetType().Name}.{nameof(FromDbToDtoUpdate)}");
        }
        #endregion

        private string WhereChiavi()
        {
            return string.Join(" AND ", ChiaviTabellaDue.Select((chiave, i) => $"{chiave} = @Chiave{i}"));
        }

        private void AddParametriChiavi(SqlCommand command, DueKeyWrapper dueKeyWrapper)
        {
            for (var i = 0; i < ChiaviTabellaDue.Length; i++)
            {
                command.Parameters.AddWithValue($"@Chiave{i}", dueKeyWrapper.IntKeys[i]);
            }
        }
    }
}
