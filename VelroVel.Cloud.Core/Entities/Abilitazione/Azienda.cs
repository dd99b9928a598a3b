/*
 * Entity class Azienda: the columns from Codice down are persisted, while everything marked
 * NotMapped above them is ignored by Entity Framework and holds only values set in memory.
 * Soggetto and CategoriaAzienda are navigation properties paired with nullable Id columns, so by
 * EF convention both relationships are optional.
 */
using VelroVel.Cloud.Core.Entities.Base;
using System.ComponentModel.DataAnnotations.Schema;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Abilitazione
{
    public class Azienda : BaseEntity, IBasePathEntity
    {
        /// <summary>
        /// Every property from here to the blank line is NotMapped, so values set on it are lost on
        /// save and stay at their default (null) after a load unless code fills them.
        /// </summary>
        [NotMapped]
        public string Path { get; set; }
        [NotMapped]
        public string UtenteChangeTracking { get; set; }
        [NotMapped]
        public long? UtenteIdChangeTracking { get; set; }
        [NotMapped]
        public string UtentePorting { get; set; }
        [NotMapped]
        public long? UtenteIdPorting { get; set; }
        [NotMapped]
        public string UtenteSchedulazione { get; set; }
        [NotMapped]
        public long? UtenteIdSchedulazione { get; set; }
        /// <summary>
        /// The GruppoAbilitativo fields come in threes, one each for ChangeTracking, Porting and
        /// Schedulazione, alongside the three Utente/UtenteId pairs above.
        /// </summary>
        [NotMapped]
        public string GruppoAbilitativoDescrizioneUtenteChangeTracking { get; set; }
        [NotMapped]
        public string GruppoAbilitativoDescrizioneUtentePorting { get; set; }
        [NotMapped]
        public string GruppoAbilitativoDescrizioneUtenteSchedulazione { get; set; }
        [NotMapped]
        public string GruppoAbilitativoCodiceUtenteChangeTracking { get; set; }
        [NotMapped]
        public string GruppoAbilitativoCodiceUtentePorting { get; set; }
        [NotMapped]
        public string GruppoAbilitativoCodiceUtenteSchedulazione { get; set; }
        [NotMapped]
        public long? GruppoAbilitativoIdUtenteChangeTracking { get; set; }
        [NotMapped]
        public long? GruppoAbilitativoIdUtentePorting { get; set; }
        [NotMapped]
        public long? GruppoAbilitativoIdUtenteSchedulazione { get; set; }
        /// <summary>
        /// Four persisted Id columns with similar names sit below; only those Id values are stored,
        /// not these descriptions.
        /// </summary>
        [NotMapped]
        public string GruppoAbilitativoChangeTrackingTemplateDescrizione { get; set; }
        [NotMapped]
        public string AziendaScritturaChangeTrackingAnagraficheDescrizione { get; set; }
        [NotMapped]
        public string GruppoAbilitativoPortingTemplateDescrizione { get; set; }
        [NotMapped]
        public string AziendaScritturaPortingAnagraficheDescrizione { get; set; }

        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public AziendaType AziendaType { get; set; }
        public virtual Anagrafiche.Soggetto Soggetto { get; set; }
        /// <summary>
        /// Nullable, so an Azienda can be saved without a Soggetto.
        /// </summary>
        public long? SoggettoId { get; set; }
        public string Raggruppamento { get; set; }
        public int? Livello { get; set; }
        public bool IsCreaUtenteChangeTracking { get; set; }
        public bool IsCreaUtentePorting { get; set; }
        public bool IsAnagraficheCondivise { get; set; }
        public string DescrizioneAziendeNegozio { get; set; }
        /// <summary>
        /// The AziendaIdCsv columns are stored as plain strings; this class neither parses nor
        /// checks them.
        /// </summary>
        public string AziendaIdCsvNegozio { get; set; }
        public string AziendaIdCsvVisibilita { get; set; }
        public string AziendaIdCsvPathRisalita { get; set; }
        public string AziendaIdCsvVisibilitaDown { get; set; }
        /// <summary>
        /// This and the four template or scrittura Ids below have no navigation property, so EF
        /// builds no relationship for them and does not check that the referenced row exists.
        /// </summary>
        public long? AziendaIdAntenatoPadre { get; set; }
        public long? GruppoAbilitativoChangeTrackingTemplateId { get; set; }
        public long? AziendaScritturaChangeTrackingAnagraficheId { get; set; }
        public long? GruppoAbilitativoPortingTemplateId { get; set; }
        public long? AziendaScritturaPortingAnagraficheId { get; set; }
        public virtual Anagrafiche.CategoriaAzienda CategoriaAzienda { get; set; }
        public long? CategoriaAziendaId { get; set; }
    }
}
