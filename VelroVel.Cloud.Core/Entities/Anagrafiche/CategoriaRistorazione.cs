using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    /// <summary>
    /// Collega una categoria ai sevizi di ristorazione
    /// </summary>
    public class CategoriaRistorazione : BaseAziendaCodiceEntity
    {
        #region Proprietaù non mappate

        /// <summary>
        /// Path dell'immagine caricata in OggettoGrafico (la miniatura)
        /// </summary>
        [NotMapped]
        public string OggettoGraficoImmagineCopertinaMiniatura { get; set; }

        [NotMapped]
        public string OggettoGraficoImmagineCopertinaMiniaturaTestoAlternativo { get; set; }

        #endregion
        /// <summary>
        /// Required: each restaurant setting belongs to one category.
        /// </summary>
        public virtual Categoria Categoria { get; set; }
        public long CategoriaId { get; set; }

        #region Impostazioni Turni

        /// <summary>
        /// Indica la priorit‡ del turno, va da 1 a N
        /// </summary>
        public FwkEnumeratori.TurnoCategoriaType TurnoCategoriaType { get; set; }


        #endregion 

        #region Impostazioni Extra Asporto
        /*
        * Questo servizio di ristorazione verr√° comunque abilitato per l'asporto 
        * ma avr√† la maggiorazione del prezzo nel caso di asporto 
        */

        /// <summary>
        /// Preparazioni asporto sempre a pagamento? - ho valorizzato il costo a 0... se non attiva si gestir√† alla cassa
        /// </summary>
        public bool IsAbilitaMaggiorazioneAsporto { get; set; }
        /// <summary>
        /// Indica il prezzo di maggiorazione SENZA sconto e CON imposta
        /// </summary>
        public decimal PrezzoMaggiorazioneAsportoUnitarioSenzaScontoConImposta { get; set; }        

        #endregion

        /// <summary>
        /// Ordine in comanda (da 0 a N), indica l'ordinamento nell'interfaccia passiva di P2
        /// </summary>
        public int OrdineInComanda { get; set; }
        /// <summary>
        /// Ordine in documento (da 0 a N), indica l'ordinamento in stampa
        /// </summary>
        public int OrdineInDocumento { get; set; }

        /// <summary>
        /// Se attivo in questa categoria la prenotazione rimarrÿ attivata una volta liaberato il tavolo (che verrÿ libertato ANCHE in questa categoria)
        /// </summary>
        public bool IsTavoloInLiberazione { get; set; }

        /// <summary>
        /// Indica che la categoria di ristorazione non va visualizzata in gestione comanda - Per es. il Menu non va aggiunto in comanda
        /// </summary>
        public bool IsNascondi { get; set; }
        /// <summary>
        /// Exclusion flags for discount, surcharge and turn progress printing.
        /// </summary>
        public bool IsEscludiDaCalcoloSconto { get; set; }
        public bool IsEscludiDaCalcoloMaggiorazione { get; set; }
        public bool IsEscludiDaStampaAvanzamentoTurni { get; set; }

        /// <summary>
        /// Se impostato a true, dopo aver memorizzato la comanda e aver stampato, ristampato, ecc... la comanda sarÿ 
        /// prepoduzione asporto e quindi verrÿ cambiato lo stato comanda in PRODUZIONE ASPORTO e NON IN BLOCCATO come di default
        /// </summary>
        public bool IsCategoriaPerProduzioneAsporto { get; set; }

        /// <summary>
        /// Indica se attivare la visualizzazione e ricerca anche a livello di formati
        /// </summary>
        public bool IsAbilitaFormati { get; set; }

        /// <summary>
        /// Indica se attivare la visualizzazione e ricerca anche a livelle di composizione
        /// </summary>
        public bool IsAbilitaComposizioni { get; set; }

        /// <summary>
        /// Indica che per effettuare il conto e intestarlo in amministrazione bloccando il sistema con eventuali 
        /// conti ancora da saldare
        /// </summary>
        public bool IsBloccaEmissioneContoNonRiscosso { get; set; }

        /// <summary>
        /// Impedisce il RAGRUPPAMENTO/MATCH tra la variazioni suggerite per il prodotto che si sta aggiungendo e l'eventuale ingrediente contenuto all'interno 
        /// della pietanza principale - Es. ho acquistato una pizza con la PANCETTA e aggiungo una PANCETTA, se questo campo √® impostato si avranno 
        /// 2 PANCETTE separate
        /// </summary>
        public bool IsRistorazioneVariazioniFiltroIngredientiPietanza { get; set; }

        /// <summary>
        /// Forza la visualizzaioone in lettura delle variazioni aggiunte n loco: a volte per ragioni di ordinamento e match tra Pivot e variazioni potrebbe capitare 
        /// che la stampa di P2 possa non mostrare le variazioni aggiunte n loco
        /// </summary>
        public bool IsRistorazioneVariazioniMostraComunqueAggiunte { get; set; }
        
        /// <summary>
        /// Stored as a string, so GUID format is not checked here.
        /// </summary>
        public string TurnoConcorrenteGuid { get; set; }

        /// <summary>
        /// Indica che la categoria di ristorazione è di sistema ed è quindi sempre presente a prescinedere in ogni azienda di partenza
        /// Viene definita manualemnte dall'analista. QUalsiasi mdofiica viene persa ad ogni aggiornamento
        /// </summary>
        public bool IsCategoriaSistema { get; set; }

        /// <summary>
        /// Indica che la categoria deve essere visualizzata suddivisa per gruppi di pietanze in cassa o nella Command Area del varie dispositivi installati 
        /// sul tablet  (tutti, totem ristorante, totem pizzeria, ecc...)
        /// Il Default √® false per cui di default le pietanze vengono visualizzate tutte senza suddivisione se impostato a true le pietanze delle stesse 
        /// cateogorie vengono suddivise in sottogruppi (es. NORDIC PIZZES, CLASSIC PIZZES, ECC...)
        /// </summary>
        public bool IsVisualizzazioneElenco { get; set; }
        /// <summary>
        /// Indica se in questa categoria √® possibile lavorare quando si utilizzano i Totem
        /// </summary>
        public bool IsPermettiServitoTotem { get; set; }



        /// <summary>
        /// Se viene impostato la categoria successiva verr‡ utilizzata in gestione comanda come categoria slave
        /// così da avere in lavorazioni richieste via totem, app nativa o proprietaria la CMD visibile nella giusta categoria 
        /// </summary>
        public virtual Categoria CategoriaSuccessiva { get; set; }
        /// <summary>
        /// Optional; null means no follow-on category is used.
        /// </summary>
        public long? CategoriaSuccessivaId { get; set; }
    }
}
