using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace VelroVel.Cloud.Porting.Services.Base
{
    /// <summary>
    /// La base dei servizi di upload di una tabella DUE: legge le chiavi, l'IdCloud di una riga e la riga da un IdCloud,
    /// scrive l'IdCloud restituito dal cloud con il contesto di change tracking del porting, e converte la riga nei DTO
    /// del cloud. Ogni tabella dà il proprio nome, le colonne della chiave e le colonne dei DTO che non hanno il nome
    /// della proprietà.
    /// </summary>
    public abstract class BaseUploadPortingService<TEntityDtoSaveInsert, TEntityDtoSaveUpdate, TEntityDto> : BaseDALService
        where TEntityDtoSaveInsert : class
        where TEntityDtoSaveUpdate : class
        where TEntityDto : class
    {
        private static readonly JsonSerializer Serializer = JsonSerializer.Create(new JsonSerializerSettings
        {
            // Una colonna DUE che non si converte nel tipo della proprietà omonima lascia il valore che c'era.
            Error = (sender, args) => args.ErrorContext.Handled = true
        });

        protected BaseUploadPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        public OptionManagerIdentifier OptionManagerIdentifier => _optionManagerIdentifier;

        protected abstract string TabellaDue { get; }

        /// <summary>
        /// Le colonne intere della chiave, nell'ordine di DueKeyWrapper.IntKeys (nessuna per le chiavi solo stringa).
        /// </summary>
        protected abstract string[] ChiaviTabellaDue { get; }

        /// <summary>
        /// Le colonne delle altre parti della chiave, dove la tabella le ha: DueKeyWrapper.StringKey, StringSecondKey,
        /// DecimalKey, BoolKey e DateTimeKey.
        /// </summary>
        protected virtual string ChiaveStringTabellaDue => null;
        protected virtual string ChiaveStringSecondTabellaDue => null;
        protected virtual string ChiaveDecimalTabellaDue => null;
        protected virtual string ChiaveBoolTabellaDue => null;
        protected virtual string ChiaveDateTimeTabellaDue => null;

        /// <summary>
        /// Le espressioni SQL, con alias il nome della proprietà del DTO, dei valori che non stanno in una colonna
        /// omonima: "Zona AS Descrizione, (SELECT IdCloud FROM tabMagazzini WHERE IdMagazzino = t.IdMagazzino) AS
        /// MagazzinoId". La tabella ha alias t.
        /// </summary>
        protected virtual string ColonneDto => null;

        /// <summary>
        /// La chiave di raccordo tra la riga DUE e l'entità cloud, da riempire con i valori di ValoriChiaveRaccordo:
        /// "tabX.IdX:{0}".
        /// </summary>
        public virtual string ChiaveRaccordo => $"{TabellaDue}." + string.Join(".", Chiavi.Select((chiave, i) => $"{chiave.Colonna}:{{{i}}}"));

        /// <summary>
        /// I valori della chiave di raccordo, nell'ordine delle colonne della chiave.
        /// </summary>
        protected virtual object[] ValoriChiaveRaccordo(DueKeyWrapper dueKeyWrapper) => Chiavi.Select(chiave => chiave.Leggi(dueKeyWrapper)).ToArray();

        #region Chiavi
        /// <summary>
        /// Le chiavi di tutte le righe, o di quelle scelte dalla query della configurazione delle tabelle.
        /// </summary>
        public virtual List<DueKeyWrapper> GetAllId(string queryGetAllId)
        {
            return LeggiRigheDue(queryGetAllId ?? $"SELECT {string.Join(", ", Chiavi.Select(x => x.Colonna))} FROM {TabellaDue}").Select(LeggiChiavi).ToList();
        }

        public virtual long? GetIdCloudFromChiaveTabellaDue(DueKeyWrapper dueKeyWrapper)
        {
            return EseguiDue($"SELECT IdCloud FROM {TabellaDue} WHERE {WhereChiavi()}", dueKeyWrapper) is object idCloud ? Convert.ToInt64(idCloud) : (long?)null;
        }

        public virtual DueKeyWrapper GetChiaveTabellaDueFromIdCloud(long idCloud)
        {
            var dueKeyWrapper = LeggiRigheDue($"SELECT {string.Join(", ", Chiavi.Select(x => x.Colonna))} FROM {TabellaDue} WHERE IdCloud = @IdCloud", new { IdCloud = idCloud })
                .Select(LeggiChiavi).FirstOrDefault();
            if (dueKeyWrapper != null)
            {
                dueKeyWrapper.IdCloud = idCloud;
            }

            return dueKeyWrapper;
        }

        public virtual void AggiornaIdCloudDue(DueKeyWrapper dueKeyWrapper)
        {
            EseguiDue($"{ContextChangeTracking}UPDATE {TabellaDue} SET IdCloud = @IdCloud WHERE {WhereChiavi()}", dueKeyWrapper, new { dueKeyWrapper.IdCloud });
        }

        /// <summary>
        /// Toglie l'IdCloud alla riga, quando l'entità cloud non c'è più: il prossimo caricamento la crea di nuovo.
        /// </summary>
        public virtual void AggiornaIdCloudDueToNull(DueKeyWrapper dueKeyWrapper)
        {
            dueKeyWrapper.IdCloud = null;
            AggiornaIdCloudDue(dueKeyWrapper);
        }
        #endregion

        #region Conversioni
        /// <summary>
        /// Il DTO di inserimento della riga; null se la riga non c'è più.
        /// </summary>
        public virtual TEntityDtoSaveInsert FromDbToDtoInsert(DueKeyWrapper dueKeyWrapper, TEntityDto entityDto = null)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            return rigaDue == null ? null : FromRigaDue<TEntityDtoSaveInsert>(rigaDue, entityDto);
        }

        /// <summary>
        /// Il DTO di aggiornamento della riga: i valori DUE sopra l'entità cloud entityDto appena letta.
        /// </summary>
        public virtual TEntityDtoSaveUpdate FromDbToDtoUpdate(DueKeyWrapper dueKeyWrapper, TEntityDto entityDto = null)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            return rigaDue == null ? null : FromRigaDue<TEntityDtoSaveUpdate>(rigaDue, entityDto);
        }

        /// <summary>
        /// Un DTO dalla riga DUE: parte dall'entità cloud, quando c'è, poi prende i valori delle colonne che hanno il
        /// nome di una sua proprietà.
        /// </summary>
        protected static T FromRigaDue<T>(JObject rigaDue, object entityDto = null) where T : class
        {
            var dto = Activator.CreateInstance<T>();
            if (entityDto != null)
            {
                Popola(dto, JObject.FromObject(entityDto));
            }

            return Popola(dto, rigaDue);
        }

        /// <summary>
        /// La riga DUE delle chiavi, con una sola SELECT: le colonne di ColonneDto e della tabella (a parità di nome vale
        /// la prima), la ChiaveRaccordo del formato della tabella e l'AziendaId della configurazione; null se la riga
        /// non c'è più.
        /// </summary>
        protected JObject GetRigaDue(DueKeyWrapper dueKeyWrapper)
        {
            var colonne = string.IsNullOrWhiteSpace(ColonneDto) ? "t.*" : $"{ColonneDto}, t.*";
            var rigaDue = LeggiRigheDue($"SELECT {colonne} FROM {TabellaDue} t WHERE {WhereChiavi("t.")}", ParametriChiavi(dueKeyWrapper)).FirstOrDefault();
            if (rigaDue != null)
            {
                rigaDue["ChiaveRaccordo"] = string.Format(ChiaveRaccordo, ValoriChiaveRaccordo(dueKeyWrapper));
                rigaDue["AziendaId"] = _optionManagerIdentifier?.Config?.VelroVelCloud?.Configuration?.AziendaIngressoId;
            }

            return rigaDue;
        }

        /// <summary>
        /// Copia i valori nelle proprietà omonime dell'oggetto, senza distinguere maiuscole e minuscole.
        /// </summary>
        protected static T Popola<T>(T dto, JObject valori)
        {
            using (var reader = valori.CreateReader())
            {
                Serializer.Populate(reader, dto);
            }

            return dto;
        }
        #endregion

        #region Colonne della chiave
        private sealed class Chiave
        {
            public string Colonna;
            public Func<DueKeyWrapper, object> Leggi;
            public Action<DueKeyWrapper, object> Scrivi;
        }

        private IEnumerable<Chiave> Chiavi
        {
            get
            {
                var intKeys = ChiaviTabellaDue;
                for (var i = 0; i < intKeys.Length; i++)
                {
                    var indice = i;
                    yield return new Chiave
                    {
                        Colonna = intKeys[i],
                        Leggi = x => x.IntKeys[indice],
                        Scrivi = (x, valore) => (x.IntKeys = x.IntKeys ?? new int[intKeys.Length])[indice] = Convert.ToInt32(valore)
                    };
                }

                if (ChiaveStringTabellaDue != null)
                    yield return new Chiave { Colonna = ChiaveStringTabellaDue, Leggi = x => x.StringKey, Scrivi = (x, valore) => x.StringKey = Convert.ToString(valore) };
                if (ChiaveStringSecondTabellaDue != null)
                    yield return new Chiave { Colonna = ChiaveStringSecondTabellaDue, Leggi = x => x.StringSecondKey, Scrivi = (x, valore) => x.StringSecondKey = Convert.ToString(valore) };
                if (ChiaveDecimalTabellaDue != null)
                    yield return new Chiave { Colonna = ChiaveDecimalTabellaDue, Leggi = x => x.DecimalKey, Scrivi = (x, valore) => x.DecimalKey = Convert.ToDecimal(valore) };
                if (ChiaveBoolTabellaDue != null)
                    yield return new Chiave { Colonna = ChiaveBoolTabellaDue, Leggi = x => x.BoolKey, Scrivi = (x, valore) => x.BoolKey = Convert.ToBoolean(valore) };
                if (ChiaveDateTimeTabellaDue != null)
                    yield return new Chiave { Colonna = ChiaveDateTimeTabellaDue, Leggi = x => x.DateTimeKey, Scrivi = (x, valore) => x.DateTimeKey = Convert.ToDateTime(valore) };
            }
        }

        private DueKeyWrapper LeggiChiavi(JObject riga)
        {
            var dueKeyWrapper = new DueKeyWrapper();
            var valori = riga.Properties().Select(x => ((JValue)x.Value).Value).ToList();
            foreach (var (chiave, i) in Chiavi.Select((chiave, i) => (chiave, i)))
            {
                chiave.Scrivi(dueKeyWrapper, valori[i]);
            }

            return dueKeyWrapper;
        }

        /// <summary>
        /// La condizione sulla riga delle chiavi: "Colonna0 = @Chiave0 AND ...".
        /// </summary>
        protected string WhereChiavi(string alias = "")
        {
            return string.Join(" AND ", Chiavi.Select((chiave, i) => $"{alias}{chiave.Colonna} = @Chiave{i}"));
        }

        /// <summary>
        /// Come EseguiDue, con i valori delle chiavi della riga in @Chiave0, @Chiave1, ... per WhereChiavi.
        /// </summary>
        protected object EseguiDue(string sql, DueKeyWrapper dueKeyWrapper, object parametri = null)
        {
            return EseguiDue(sql, ParametriChiavi(dueKeyWrapper, parametri));
        }

        protected Dictionary<string, object> ParametriChiavi(DueKeyWrapper dueKeyWrapper, object parametri = null)
        {
            var tutti = Parametri(parametri);
            foreach (var (chiave, i) in Chiavi.Select((chiave, i) => (chiave, i)))
            {
                tutti[$"Chiave{i}"] = chiave.Leggi(dueKeyWrapper);
            }

            return tutti;
        }
        #endregion
    }
}
