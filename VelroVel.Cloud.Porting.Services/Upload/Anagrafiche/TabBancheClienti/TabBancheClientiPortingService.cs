/*
 * Builds the cloud DTO for a client's bank row and passes it, with the same DUE row, to Popola.
 * The SQL resolves the client to its IdCloud and looks up the ABI bank and the ABI plus CAB branch
 * by code, returning both their DUE keys and their IdCloud. Insert, update and the two alternative
 * builds all go through the insert path.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.SoggettoBanca;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabBancheClienti
{
    /// <summary>
    /// Le banche dei clienti (tabBancheClienti), banche dei soggetti nel cloud: lo sportello è la riga di tabcab con gli
    /// stessi codici ABI e CAB; quando la banca o lo sportello mancano nel cloud il rest service li carica prima.
    /// </summary>
    public class TabBancheClientiPortingService : BaseUploadPortingService<SoggettoBancaPortingSave, SoggettoBancaPortingSave, SoggettoBancaPorting>
    {
        public TabBancheClientiPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabBancheClienti";

        protected override string[] ChiaviTabellaDue => new[] { "idBanca" };

        /// <summary>
        /// The DUE keys come back NULL when no tabAbi or tabcab row has the codes, while the
        /// IdCloud columns fall back to 0 through ISNULL. An ABI code missing from tabAbi therefore
        /// gives a NULL IdAbi and a BancaAbiId of 0. TOP 1 keeps a single row when several share
        /// the codes.
        /// </summary>
        protected override string ColonneDto =>
            "(SELECT IdCloud FROM tabClienti WHERE IdCliente = t.IdCliente) AS SoggettoId, " +
            "(SELECT TOP 1 idAbi FROM tabAbi WHERE Abi = t.Abi) AS IdAbi, ISNULL((SELECT TOP 1 IdCloud FROM tabAbi WHERE Abi = t.Abi), 0) AS BancaAbiId, " +
            "(SELECT TOP 1 idAbiCab FROM tabcab WHERE Abi = t.Abi AND Cab = t.Cab) AS IdAbiCab, ISNULL((SELECT TOP 1 IdCloud FROM tabcab WHERE Abi = t.Abi AND Cab = t.Cab), 0) AS BancaCabId";

        public override SoggettoBancaPortingSave FromDbToDtoInsert(DueKeyWrapper dueKeyWrapper, SoggettoBancaPorting entityDto = null)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            // With no row, null is returned before Popola runs.
            return rigaDue == null ? null : Popola(new SoggettoBancaPortingSave { SoggettoBancaDtoSave = FromRigaDue<SoggettoBancaDtoSave>(rigaDue, entityDto?.SoggettoBancaDto) }, rigaDue);
        }

        public override SoggettoBancaPortingSave FromDbToDtoUpdate(DueKeyWrapper dueKeyWrapper, SoggettoBancaPorting entityDto = null)
        {
            // Update, like both alternative builds below, returns exactly what the insert build
            // gives for the same key.
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }

        public SoggettoBancaPortingSave FromDbToDtoInsertAlternative(DueKeyWrapper dueKeyWrapper, SoggettoBancaPorting entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }

        public SoggettoBancaPortingSave FromDbToDtoUpdateAlternative(DueKeyWrapper dueKeyWrapper, SoggettoBancaPorting entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }
    }
}
