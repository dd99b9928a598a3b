/*
 * Recurring-send options: an optional send date, a recipient list id, and the Soggetto entities,
 * which start as an empty list.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Object
{
    public class InvioRicorrenzaAutomazioneOptionalObject
    {
        public DateTime? DataInvioRicorrenza { get; set; }
        public long ListaDestinatarioId { get; set; }
        public List<Soggetto> Soggetti { get; set; } = new List<Soggetto>();
    }
}
