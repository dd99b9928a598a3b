/*
 * Defines a price rule of a given RegolaPrezzoType, with an IsAttiva flag and an optional validity
 * date range. Optional keys narrow what the rule refers to: a customer or supplier Soggetto,
 * Reparto, Categoria, Produttore, Articolo, Prodotto, Listino, season year and period, and
 * fidelity category and sector. Alongside these sit a quantity range with its unit, a discount,
 * and fixed unit prices with and without tax. Every key is nullable, and nothing in this class
 * requires any of them or forbids combining them.
 */
using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class RegolaPrezzo : BaseAziendaAnagraficaEntity, IBaseProdottoDescrizioneCompositaEntity
    {
        /// <summary>
        /// This and the next two strings are unmapped, so they are never stored and are filled only
        /// in memory.
        /// </summary>
        [NotMapped]
        public string ProdottoDescrizioneComposita { get; set; }

        [NotMapped]
        public string CategoriaPath { get; set; }

        [NotMapped]
        public string RepartoPath { get; set; }

        public RegolaPrezzoType RegolaPrezzoType { get; set; }
        /// <summary>
        /// Either date may be null, and this class sets no order between them.
        /// </summary>
        public DateTime? DataRegolaValidaDa { get; set; }
        public DateTime? DataRegolaValidaA { get; set; }
        public bool IsAttiva { get; set; }

        #region FK
        /// <summary>
        /// Two separate Soggetto navigations need two distinct key columns, one for the customer
        /// role and one for the supplier role, even though both point at Soggetto.
        /// </summary>
        public virtual Soggetto SoggettoCliente { get; set; } // This is also FK FIELD
        public long? SoggettoClienteId { get; set; }

        public virtual Soggetto SoggettoFornitore { get; set; } // This is also FK FIELD
        public long? SoggettoFornitoreId { get; set; }
        #endregion

        #region FK
        public virtual Reparto Reparto { get; set; } // This is also FK FIELD
        public long? RepartoId { get; set; }
        #endregion

        #region FK
        public virtual Categoria Categoria { get; set; } // This is also FK FIELD
        public long? CategoriaId { get; set; }
        #endregion

        #region FK
        public virtual Produttore Produttore { get; set; } // This is also FK FIELD
        public long? ProduttoreId { get; set; }
        #endregion

        #region FK
        public virtual Articolo Articolo { get; set; } // This is also FK FIELD
        public long? ArticoloId { get; set; }
        #endregion

        #region FK
        public virtual Prodotto Prodotto { get; set; } // This is also FK FIELD
        public long? ProdottoId { get; set; }
        #endregion

        #region (PEZZI QUANTITA) FK
        /// <summary>
        /// Both quantities are nullable decimals, and no ordering between them is enforced here.
        /// </summary>
        public decimal? Quantita { get; set; }
        public decimal? QuantitaMassima { get; set; }

        public virtual UnitaMisura UnitaMisura { get; set; } // This is also FK FIELD
        public long? UnitaMisuraId { get; set; }
        #endregion

        #region (LISTINO) FK
        public RecuperoPrezzoListinoType RecuperoPrezzoListinoType { get; set; }

        public virtual Listino Listino { get; set; } // This is also FK FIELD
        public long? ListinoId { get; set; }
        #endregion

        #region (SCONTO) FK
        public ScontoType ScontoType { get; set; }
        /// <summary>
        /// Sconto is a string rather than a number, so any arithmetic with it needs parsing first;
        /// ScontoType sits beside it.
        /// </summary>
        public string Sconto { get; set; }
        #endregion

        #region (PREZZO SENZA SCONTO) FK
        /// <summary>
        /// The tax-excluded and tax-included unit prices are stored independently; nothing here
        /// derives one from the other.
        /// </summary>
        public decimal? PrezzoUnitarioSenzaScontoSenzaImposta { get; set; }
        public decimal? PrezzoUnitarioSenzaScontoConImposta { get; set; }
        #endregion

        #region (STAGIONI) FK
        public virtual StagioneAnno StagioneAnno { get; set; } // This is also FK FIELD
        public long? StagioneAnnoId { get; set; }

        public virtual StagionePeriodo StagionePeriodo { get; set; } // This is also FK FIELD
        public long? StagionePeriodoId { get; set; }
        #endregion

        /// <summary>
        /// Defaults to false; the two fidelity keys that follow are nullable whatever this flag
        /// holds.
        /// </summary>
        public bool IsClienteFidelity { get; set; }

        #region FK FIDELITY
        public virtual CategoriaAttivita CategoriaAttivita { get; set; } // This is also FK FIELD
        public long? CategoriaAttivitaId { get; set; }

        public virtual SettoreAttivita SettoreAttivita { get; set; } // This is also FK FIELD
        public long? SettoreAttivitaId { get; set; }
        #endregion

        /// <summary>
        /// Defaults to false when not set.
        /// </summary>
        public bool IsPersonalizzazione { get; set; }
    }
}
