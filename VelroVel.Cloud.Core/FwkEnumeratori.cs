/*
 * Converts between strings, integers and enum values, and reads enum metadata by reflection, over
 * a large set of enumerations nested inside FwkEnumeratori. ParseEnum, Stringify and
 * GetNameFromValue are static generic helpers that work on whatever enum type is passed as the
 * type argument. GetAllEnum is an instance method: it walks the public static members of the
 * instance's runtime type, keeps those that resolve to nested enums, and turns each constant into
 * an EnumeratoreDto entry. GetNameFromValue and GetAllEnum label constants the same way: a
 * DescriptionAttribute's text if the constant has one, otherwise its name. No state survives
 * between calls, so the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Enumeratori;

namespace VelroVel.Cloud.Core
{
    /// <summary>
    /// Holds the helper methods and, as nested types, every enumeration in the region below.
    /// Because they are nested, their runtime names take the form
    /// Namespace.FwkEnumeratori+EnumName, which is the exact string GetAllEnum builds to find them.
    /// The class has no fields, so an instance carries no data and is only needed to call
    /// GetAllEnum.
    /// </summary>
    public class FwkEnumeratori
    {
        #region Conversioni

        /// <summary>
        /// Parses a name case-insensitively through Enum.Parse and unboxes the result to T.
        /// Enum.Parse also accepts a numeric string even when no member has that value:
        /// ParseEnum&lt;SessoType&gt;("maschio") gives Maschio, while
        /// ParseEnum&lt;SessoType&gt;("5") gives an unnamed value 5. An unknown name or an empty
        /// string throws ArgumentException, null throws ArgumentNullException, and a T that is not
        /// an enum type also throws ArgumentException.
        /// </summary>
        public static T ParseEnum<T>(string value)
        {
            return (T)Enum.Parse(typeof(T), value, ignoreCase: true);
        }

        #endregion
        #region Utilities

        /// <summary>
        /// Lists every constant name of the enum, joined by a comma and a space. Enum.GetValues
        /// sorts by unsigned value, not by declaration order. So Stringify&lt;ImmagineType&gt;()
        /// gives "Non_Definita, ImmagineCopertina, ImmagineGenerica", even though Non_Definita is
        /// declared last. The struct, IConvertible constraint also admits non-enum types such as
        /// int, for which GetValues throws ArgumentException.
        /// </summary>
        public static string Stringify<TEnumType>() where TEnumType : struct, IConvertible
        {
            var ret = new List<string>();

            foreach (var i in Enum.GetValues(typeof(TEnumType)))
                ret.Add(i.ToString());

            // An enum with no constants leaves the list empty and gives string.Empty.
            return ret.Any() ? string.Join(", ", ret) : string.Empty;
        }

        /// <summary>
        /// Turns a nullable integer into the label of the matching constant. Null in gives null
        /// out, an undefined value throws, and a defined value returns its DescriptionAttribute
        /// text if it has one, otherwise its name. For example,
        /// GetNameFromValue&lt;TurnoType&gt;(1) returns "Pomeriggio", while
        /// GetNameFromValue&lt;AggregationType&gt;(0) throws because AggregationType starts at 1.
        /// The attribute is read from the field whose name equals the value's string form.
        /// </summary>
        public static string GetNameFromValue<TEnumType>(int? value) where TEnumType : struct, IConvertible
        {
            // nullable type
            if (!value.HasValue)
            {
                // A missing value passes through as null instead of being mapped to the enum's
                // zero value, so callers can tell "not set" apart from a constant equal to 0.
                return null;
            }

            // get value
            var obj = (TEnumType)Enum.ToObject(typeof(TEnumType), value);

            // scenario 1: invalid value
            var defined = Enum.IsDefined(typeof(TEnumType), obj);

            // scenario 2: flags enum
            var hasComma = obj.ToString().Contains(",");

            // A value passes if it is a declared constant, or if its string form contains a comma.
            // Enum.ToString produces a comma only for a combination of named flags on an enum
            // marked with the Flags attribute. No enum in this class carries that attribute, so
            // here only declared values pass.
            if (!(defined || hasComma))
            {
                // The message pairs the raw number with the enum's short name. For example, 7 with
                // SessoType gives "7 is not an underlying value of the SessoType enumeration."
                throw new InvalidOperationException(
                    $"{value} is not an underlying value of the {typeof(TEnumType).Name} enumeration.");
            }

            // get string value 
            var strValue = obj.ToString(CultureInfo.InvariantCulture);
            // For a flags combination the string is several names joined by commas and no field
            // has that name. GetField then returns null and the null-conditional chain leaves
            // description null, so the combined names are returned as they stand.
            var description = typeof(TEnumType).GetField(strValue)
                ?.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false) as
                    System.ComponentModel.DescriptionAttribute[];

            // GetCustomAttributes matches DescriptionAttribute and any attribute derived from it;
            // a constant without one falls back to its plain name here.
            if (description == null || description.Length == 0)
            {
                return strValue;
            }

            // return description value
            return description[0]?.Description;
        }

        /// <summary>
        /// Builds one EnumeratoreDto per nested enum, each holding one key/value pair per constant.
        /// The key is the constant's DescriptionAttribute text or its name; the value is its number
        /// as an invariant decimal string. If enumeratorName is null or whitespace, every nested
        /// enum is returned; otherwise only the member whose name matches exactly, case included.
        /// So "SessoType" yields one entry with values "0", "1" and "2", while "sessotype" or an
        /// unknown name yields an empty list, not null.
        /// </summary>
        public IEnumerable<EnumeratoreDto> GetAllEnum(string enumeratorName = null)
        {
            var result = new List<EnumeratoreDto>();
            // GetType gives the runtime type. An instance of a derived class therefore reflects
            // over that class's own public static members and builds type names from that class's
            // namespace and name.
            var internalType = GetType();
            // Besides nested types, this returns the public static helper methods. Anything that
            // does not resolve to an enum is dropped by the type lookup inside the loop.
            var members = !string.IsNullOrWhiteSpace(enumeratorName)
                ? internalType.GetMembers(BindingFlags.Static | BindingFlags.Public)
                    .Where(x => x.Name == enumeratorName)
                : internalType.GetMembers(BindingFlags.Static | BindingFlags.Public);

            foreach (var member in members)
            {
                // Nested type names join outer and inner type with a plus sign, so for SessoType
                // the string is VelroVel.Cloud.Core.FwkEnumeratori+SessoType. Type.GetType with a
                // name that lacks an assembly searches the calling assembly and the core library,
                // and returns null when nothing matches. That is what happens for a method name
                // such as ParseEnum.
                var memberType =
                    Type.GetType(GetType().Namespace + "." + GetType().Name + "+" + member.Name);

                // Only types whose direct base is System.Enum count; any other nested type that
                // resolved would be skipped here.
                if (memberType == null || memberType.BaseType == null || memberType.BaseType.FullName != "System.Enum")
                {
                    continue;
                }

                // An enum's public static fields are exactly its named constants. The Static flag
                // excludes the instance field that holds the underlying value, so that field never
                // becomes an entry.
                var fields = memberType.GetFields(BindingFlags.Static | BindingFlags.Public);

                foreach (var field in fields)
                {
                    // The DTO for this enum is looked up by name on every constant and created on
                    // the first one. Each enum therefore appears once in the result, and an enum
                    // with no constants never gets an entry.
                    var enumerator = result.FirstOrDefault(x => x.Nome == member.Name);

                    if (enumerator == null)
                    {
                        enumerator = new EnumeratoreDto
                        {
                            Nome = member.Name
                        };

                        result.Add(enumerator);
                    }

                    // Only the first matching attribute's Description is used below; with none,
                    // the field name is the key.
                    var description =
                        field?.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute),
                            false) as System.ComponentModel.DescriptionAttribute[];
                    // Convert.ChangeType goes through the enum's IConvertible conversion to ulong,
                    // which holds any non-negative underlying value of any width. Every constant
                    // declared here is non-negative; a negative one would not convert.
                    var value = (ulong)Convert.ChangeType(field.GetValue(null), typeof(ulong));

                    // Because of the null-conditional call, if a new EnumeratoreDto starts with
                    // Valori null, its constants are not recorded, though the entry itself is
                    // still returned.
                    enumerator.Valori?.Add(new EnumeratoreChiaveValoreDto
                    {
                        Chiave = description != null && description.Length > 0
                            ? description[0]?.Description
                            : field.Name.ToString(CultureInfo.InvariantCulture),
                        Valore = value.ToString(CultureInfo.InvariantCulture)
                    });
                }
            }

            // Entries follow the order GetMembers returned the enums, and values within each
            // follow the order of GetFields.
            return result;
        }

        #endregion

        #region Enums

    /// <summary>
    /// Numbering starts at 1, so the zero default of AggregationType names no member;
    /// GetNameFromValue throws for 0.
    /// </summary>
    public enum AggregationType
    {
                Sum = 1, //Somma
        Average = 2, //Media
        Max = 3, //Massimo
        Min = 4, //Minimo
    }
    /// <summary>
    /// Each member carries a LocalizedDescription whose first argument is a literal resource key
    /// and whose second is the EnumResources type. GetNameFromValue and GetAllEnum see it only as a
    /// DescriptionAttribute, so whether its text or the plain member name becomes the label depends
    /// on that attribute's base type.
    /// </summary>
    public enum AllegatoType
    {
                [LocalizedDescription("AllegatoType_File", typeof(EnumResources))]
        File = 0,
        [LocalizedDescription("AllegatoType_LinkVideo", typeof(EnumResources))]
        LinkVideo = 1,
        [LocalizedDescription("AllegatoType_Report", typeof(EnumResources))]
        Report = 2,
        [LocalizedDescription("AllegatoType_FatturaElettronica", typeof(EnumResources))]
        FatturaElettronica = 3, //File della fattura elettronica da inviare tramite il proxy
    }
    /// <summary>
    /// No is 0 and Si is 1, so the zero default reads as No and the values match a flag stored as 0
    /// or 1.
    /// </summary>
    public enum ArrivataChiusuraType
    {
                No = 0, //No
        Si = 1, //Si
    }
    /// <summary>
    /// Two states from 0, so an unset value is DaFare.
    /// </summary>
    public enum AttivitaAssegnazioneStatoType
    {
                [LocalizedDescription("AttivitaAssegnazioneStatoType_DaFare", typeof(EnumResources))]
        DaFare = 0,
        [LocalizedDescription("AttivitaAssegnazioneStatoType_Fatta", typeof(EnumResources))]
        Fatta = 1,
    }
    /// <summary>
    /// Starts at 1; 0 is not a member, and GetNameFromValue throws for it.
    /// </summary>
    public enum AziendaLegameType
    {
                Verticale = 1, //Conosce chi è collegato / Conoscono tutti quelli che sono collegati a lui
        Orizzontale = 2, //Sono in relazione tra di loro
    }
    /// <summary>
    /// Four kinds numbered 1 to 4 with no zero member; GetAllEnum reports them with Valore "1"
    /// through "4".
    /// </summary>
    public enum AziendaType
    {
                Root = 1,
        Azienda = 2,
        Nodo = 3,
        Negozio = 4,
    }
    /// <summary>
    /// Zero-based, so the default is InvioSchedulato; every key is the type name, an underscore and
    /// the member name.
    /// </summary>
    public enum AzioneAutomazioneType
    {
                [LocalizedDescription("AzioneAutomazioneType_InvioSchedulato", typeof(EnumResources))]
        InvioSchedulato = 0,
        [LocalizedDescription("AzioneAutomazioneType_InvioAutomatico", typeof(EnumResources))]
        InvioAutomatico = 1,
        [LocalizedDescription("AzioneAutomazioneType_Ricorrenza", typeof(EnumResources))]
        Ricorrenza = 2,
    }
    /// <summary>
    /// Starts at 1, so 0 is neither Cartaceo nor Elettronico.
    /// </summary>
    public enum BuonoType
    {
                Cartaceo = 1, //Cartaceo
        Elettronico = 2 //Elettronico
    }
    /// <summary>
    /// The keys "Serie" and "NoCoordinate" are the same strings CircularChartCoordinateType uses,
    /// so text stored under them serves both enums.
    /// </summary>
    public enum CategoricalChartCoordinateType
    {
                [LocalizedDescription("Ascissa", typeof(EnumResources))]
        Ascissa = 1,
        [LocalizedDescription("Serie", typeof(EnumResources))]
        Serie = 2,
        [LocalizedDescription("NoCoordinate", typeof(EnumResources))]
        NoCoordinate = 3,
    }
    /// <summary>
    /// Values run 0 to 4 without gaps: any int in that range names a member, and anything else
    /// makes GetNameFromValue throw.
    /// </summary>
    public enum CausaleDocumentoValidatoreType
    {
                [LocalizedDescription("CausaleDocumentoValidatoreType_NessunValidatore", typeof(EnumResources))]
        NessunValidatore = 0,
        [LocalizedDescription("CausaleDocumentoValidatoreType_NonUtilizzato", typeof(EnumResources))]
        NonUtilizzato = 1,
        [LocalizedDescription("CausaleDocumentoValidatoreType_BloccoDopoSalvataggio", typeof(EnumResources))]
        BloccoDopoSalvataggio = 2,
        [LocalizedDescription("CausaleDocumentoValidatoreType_BloccoDopoSalvataggioConLucchetto", typeof(EnumResources))]
        BloccoDopoSalvataggioConLucchetto = 3,
        [LocalizedDescription("CausaleDocumentoValidatoreType_Bloccato", typeof(EnumResources))]
        Bloccato = 4,
    }
    /// <summary>
    /// The zero default is ChangeTracking, the same name that is 1 in CloudPortingType.
    /// </summary>
    public enum ChangeTrackingType
    {
                ChangeTracking = 0, //E' un normale ciclo di Change Tracking
        Porting = 1, //Si esegue un ciclo di Change Tracking usato per la migrazione verso un nuovo negozio
    }
    /// <summary>
    /// No zero member; NoChart is 3, so a zero-initialised field holds no defined chart type.
    /// </summary>
    public enum ChartType
    {
                [LocalizedDescription("Categorical", typeof(EnumResources))]
        Categorical = 1,
        [LocalizedDescription("Circular", typeof(EnumResources))]
        Circular = 2,
        [LocalizedDescription("NoChart", typeof(EnumResources))]
        NoChart = 3
    }
    /// <summary>
    /// Starts at 1; 0 names no member.
    /// </summary>
    public enum ChiusuraProvenienzaIncassoType
    {
                Cassa = 1,
        Ingenico = 2,
    }
    /// <summary>
    /// Serie is 1 here but 2 in CategoricalChartCoordinateType, and NoCoordinate is 6 here but 3
    /// there, so values cannot be carried between the two by number even where names match.
    /// </summary>
    public enum CircularChartCoordinateType
    {
                [LocalizedDescription("Serie", typeof(EnumResources))]
        Serie = 1,
        [LocalizedDescription("LabelSpicchio", typeof(EnumResources))]
        LabelSpicchio = 2,
        [LocalizedDescription("PercentualeSpicchio", typeof(EnumResources))]
        PercentualeSpicchio = 3,
        [LocalizedDescription("ValoreSpicchio", typeof(EnumResources))]
        ValoreSpicchio = 4,
        [LocalizedDescription("ValoreAggiuntivo", typeof(EnumResources))]
        ValoreAggiuntivo = 5,
        [LocalizedDescription("NoCoordinate", typeof(EnumResources))]
        NoCoordinate = 6,
    }
    /// <summary>
    /// Six values from 1 with no zero member; ChangeTracking is 1 here but 0 in ChangeTrackingType.
    /// </summary>
    public enum CloudPortingType
    {
                ChangeTracking = 1,
        AllTables = 2,
        AllTablesSql = 3,
        AllTablesSqlUpdate = 4,
        AllTablesJson = 5,
        ChangeTrackingDocumenti = 6,
    }
    /// <summary>
    /// Zero-based; the default is Dinamico.
    /// </summary>
    public enum CodiceCouponType
    {
                [LocalizedDescription("CodiceCouponType_Dinamico", typeof(EnumResources))]
        Dinamico = 0,
        [LocalizedDescription("CodiceCouponType_Statico", typeof(EnumResources))]
        Statico = 1,
        [LocalizedDescription("CodiceCouponType_Manuale", typeof(EnumResources))]
        Manuale = 2,
    }
    /// <summary>
    /// Value 4 is skipped, with Testo at 5. GetNameFromValue throws for 4, while ParseEnum("4")
    /// returns an unnamed value. DatoUlterioreType repeats the same numbers and keys.
    /// </summary>
    public enum ConfigurazioneTipoDatoType
    {
                [LocalizedDescription("Decimal", typeof(EnumResources))]
        Decimal = 1,
        [LocalizedDescription("Bit", typeof(EnumResources))]
        Bit = 2,
        [LocalizedDescription("Datetime", typeof(EnumResources))]
        Datetime = 3,
        [LocalizedDescription("Testo", typeof(EnumResources))]
        Testo = 5,
        [LocalizedDescription("Long", typeof(EnumResources))]
        Long = 6,
    }
    /// <summary>
    /// Nessuno is 0 and the default; the keys carry no type prefix.
    /// </summary>
    public enum ConfigurazioneVisualizzazioneType
    {
                [LocalizedDescription("Nessuno", typeof(EnumResources))]
        Nessuno = 0,
        [LocalizedDescription("Colore", typeof(EnumResources))]
        Colore = 1,
        [LocalizedDescription("Titolo", typeof(EnumResources))]
        Titolo = 2,
    }
    /// <summary>
    /// Thirteen contiguous values from Nessuno at 0 to StaffControl at 12.
    /// </summary>
    public enum ConteggioPersoneKpiType
    {
                [LocalizedDescription("ConteggioPersoneKpiType_Nessuno", typeof(EnumResources))]
        Nessuno = 0,
        [LocalizedDescription("ConteggioPersoneKpiType_Entrances", typeof(EnumResources))]
        Entrances = 1,
        [LocalizedDescription("ConteggioPersoneKpiType_Exits", typeof(EnumResources))]
        Exits = 2,
        [LocalizedDescription("ConteggioPersoneKpiType_Occupancy", typeof(EnumResources))]
        Occupancy = 3,
        [LocalizedDescription("ConteggioPersoneKpiType_FootTrafficOutside", typeof(EnumResources))]
        FootTrafficOutside = 4,
        [LocalizedDescription("ConteggioPersoneKpiType_VisitorConversionRate", typeof(EnumResources))]
        VisitorConversionRate = 5,
        [LocalizedDescription("ConteggioPersoneKpiType_DwellTime", typeof(EnumResources))]
        DwellTime = 6,
        [LocalizedDescription("ConteggioPersoneKpiType_NumberOfTickets", typeof(EnumResources))]
        NumberOfTickets = 7,
        [LocalizedDescription("ConteggioPersoneKpiType_SalesValue", typeof(EnumResources))]
        SalesValue = 8,
        [LocalizedDescription("ConteggioPersoneKpiType_AverageBasketValue", typeof(EnumResources))]
        AverageBasketValue = 9,
        [LocalizedDescription("ConteggioPersoneKpiType_AverageBasketSize", typeof(EnumResources))]
        AverageBasketSize = 10,
        [LocalizedDescription("ConteggioPersoneKpiType_CustomerConversionRate", typeof(EnumResources))]
        CustomerConversionRate = 11,
        [LocalizedDescription("ConteggioPersoneKpiType_StaffControl", typeof(EnumResources))]
        StaffControl = 12,
    }
    /// <summary>
    /// Numbered 1 to 4, so Update is 3 and Delete 4. In IudOperationType and ServiceOperationType
    /// the same names are 2 and 3, so the numbers do not carry over.
    /// </summary>
    public enum CrudType
    {
                Create = 1,
        Read = 2,
        Update = 3,
        Delete = 4,
    }
    /// <summary>
    /// Three values from 0; CtUp is the default.
    /// </summary>
    public enum CtThreadType
    {
                CtUp = 0,
        CtUpDocumenti = 1,
        CtDown = 2
    }
    /// <summary>
    /// Matches ConfigurazioneTipoDatoType member by member, including the gap at 4, but is a
    /// separate type, so a value must be cast through int to move between them.
    /// </summary>
    public enum DatoUlterioreType
    {
                [LocalizedDescription("Decimal", typeof(EnumResources))]
        Decimal = 1,
        [LocalizedDescription("Bit", typeof(EnumResources))]
        Bit = 2,
        [LocalizedDescription("Datetime", typeof(EnumResources))]
        Datetime = 3,
        [LocalizedDescription("Testo", typeof(EnumResources))]
        Testo = 5,
        [LocalizedDescription("Long", typeof(EnumResources))]
        Long = 6,
    }
    /// <summary>
    /// PuntoCassa is 0 here and in PiattaformaEmissioneCouponType, but Totem is 3 here and 1 there.
    /// </summary>
    public enum DispositivoType
    {
                PuntoCassa = 0, //PuntoCassa
        EasyPosMobileApp = 1, //EasyPos MobileApp
        SelfOrderApp = 2, //SelfOrder App
        Totem = 3, //Totem
    }
    /// <summary>
    /// Six values from 0, with NessunDocumento as the default.
    /// </summary>
    public enum DocumentoDaStampareDopoConsegnaFattorinoType
    {
                [LocalizedDescription("DocumentoDaStampareDopoConsegnaFattorinoType_NessunDocumento", typeof(EnumResources))]
        NessunDocumento = 0,
        [LocalizedDescription("DocumentoDaStampareDopoConsegnaFattorinoType_Preconto", typeof(EnumResources))]
        Preconto = 1,
        [LocalizedDescription("DocumentoDaStampareDopoConsegnaFattorinoType_PrecontoDefinitivo", typeof(EnumResources))]
        PrecontoDefinitivo = 2,
        [LocalizedDescription("DocumentoDaStampareDopoConsegnaFattorinoType_Ricevuta", typeof(EnumResources))]
        Ricevuta = 3,
        [LocalizedDescription("DocumentoDaStampareDopoConsegnaFattorinoType_Scontrino", typeof(EnumResources))]
        Scontrino = 4,
        [LocalizedDescription("DocumentoDaStampareDopoConsegnaFattorinoType_Fattura", typeof(EnumResources))]
        Fattura = 5,
    }
    /// <summary>
    /// Nessuno has no attribute, so GetAllEnum keys it by the name "Nessuno", while the other
    /// members can take a description.
    /// </summary>
    public enum DocumentoSpeseType
    {
                Nessuno = 0,
        [LocalizedDescription("SpeseIncasso", typeof(EnumResources))]
        SpeseIncasso = 1,
        [LocalizedDescription("SpeseTrasporto", typeof(EnumResources))]
        SpeseTrasporto = 2,
        [LocalizedDescription("SpeseBollo", typeof(EnumResources))]
        SpeseBollo = 3,
    }
    /// <summary>
    /// Eleven values from 0. Shared names carry different numbers from EmailAutomazioneStatusType:
    /// Opened is 3 here and 4 there, HardBounce 4 here and 5 there.
    /// </summary>
    public enum EmailAutomazioneEventoType
    {
                [LocalizedDescription("EmailAutomazioneEventoType_Nessuno", typeof(EnumResources))]
        Nessuno = 0,
        [LocalizedDescription("EmailAutomazioneEventoType_Clicked", typeof(EnumResources))]
        Clicked = 1,
        [LocalizedDescription("EmailAutomazioneEventoType_MarkedAsSpam", typeof(EnumResources))]
        MarkedAsSpam = 2,
        [LocalizedDescription("EmailAutomazioneEventoType_Opened", typeof(EnumResources))]
        Opened = 3,
        [LocalizedDescription("EmailAutomazioneEventoType_HardBounce", typeof(EnumResources))]
        HardBounce = 4,
        [LocalizedDescription("EmailAutomazioneEventoType_SoftBounce", typeof(EnumResources))]
        SoftBounce = 5,
        [LocalizedDescription("EmailAutomazioneEventoType_Unsubscribe", typeof(EnumResources))]
        Unsubscribe = 6,
        [LocalizedDescription("EmailAutomazioneEventoType_Deferred", typeof(EnumResources))]
        Deferred = 7,
        [LocalizedDescription("EmailAutomazioneEventoType_FirstOpening", typeof(EnumResources))]
        FirstOpening = 8,
        [LocalizedDescription("EmailAutomazioneEventoType_InvalidEmail", typeof(EnumResources))]
        InvalidEmail = 9,
        [LocalizedDescription("EmailAutomazioneEventoType_Blocked", typeof(EnumResources))]
        Blocked = 10,
    }
    /// <summary>
    /// Eleven values from 0. Because DaInviare, Inviato and NonInviato come first, every later name
    /// sits one higher than in EmailAutomazioneEventoType, and InvalidEmail and Blocked hold 9 and
    /// 10 in both.
    /// </summary>
    public enum EmailAutomazioneStatusType
    {
                [LocalizedDescription("EmailAutomazioneStatusType_DaInviare", typeof(EnumResources))]
        DaInviare = 0,
        [LocalizedDescription("EmailAutomazioneStatusType_Inviato", typeof(EnumResources))]
        Inviato = 1,
        [LocalizedDescription("EmailAutomazioneStatusType_NonInviato", typeof(EnumResources))]
        NonInviato = 2,
        [LocalizedDescription("EmailAutomazioneStatusType_MarkedAsSpam", typeof(EnumResources))]
        MarkedAsSpam = 3,
        [LocalizedDescription("EmailAutomazioneStatusType_Opened", typeof(EnumResources))]
        Opened = 4,
        [LocalizedDescription("EmailAutomazioneStatusType_HardBounce", typeof(EnumResources))]
        HardBounce = 5,
        [LocalizedDescription("EmailAutomazioneStatusType_SoftBounce", typeof(EnumResources))]
        SoftBounce = 6,
        [LocalizedDescription("EmailAutomazioneStatusType_Unsubscribe", typeof(EnumResources))]
        Unsubscribe = 7,
        [LocalizedDescription("EmailAutomazioneStatusType_Deferred", typeof(EnumResources))]
        Deferred = 8,
        [LocalizedDescription("EmailAutomazioneStatusType_InvalidEmail", typeof(EnumResources))]
        InvalidEmail = 9,
        [LocalizedDescription("EmailAutomazioneStatusType_Blocked", typeof(EnumResources))]
        Blocked = 10,
    }
    /// <summary>
    /// Two values from 1; 0 names no member.
    /// </summary>
    public enum EmailType
    {
                Bug = 1,
        Info = 2
    }
    /// <summary>
    /// Zero-based with Nessuno as the default; each key is the type name, an underscore and the
    /// member name as written.
    /// </summary>
    public enum EventoInvioAutomaticoAutomazioneType
    {
                [LocalizedDescription("EventoInvioAutomaticoAutomazioneType_Nessuno", typeof(EnumResources))]
        Nessuno = 0,
        [LocalizedDescription("EventoInvioAutomaticoAutomazioneType_XMinutiPrimaDellaConsegnaComandaAssegnataAlFattorino", typeof(EnumResources))]
        XMinutiPrimaDellaConsegnaComandaAssegnataAlFattorino = 1,
        [LocalizedDescription("EventoInvioAutomaticoAutomazioneType_XMinutiPrimaDellaConsegnaComandaNonAssegnataAlFattorino", typeof(EnumResources))]
        XMinutiPrimaDellaConsegnaComandaNonAssegnataAlFattorino = 2,
        [LocalizedDescription("EventoInvioAutomaticoAutomazioneType_PrevistaConsegnaInRitardoDiXMinuti", typeof(EnumResources))]
        PrevistaConsegnaInRitardoDiXMinuti = 3,
        [LocalizedDescription("EventoInvioAutomaticoAutomazioneType_PrevistaConsegnaInOrarioRispettoAUnRitardoDiXMinuti", typeof(EnumResources))]
        PrevistaConsegnaInOrarioRispettoAUnRitardoDiXMinuti = 4,
        [LocalizedDescription("EventoInvioAutomaticoAutomazioneType_DopoXMinutiAssegnazioneFattorno", typeof(EnumResources))]
        DopoXMinutiAssegnazioneFattorno = 5,
        [LocalizedDescription("EventoInvioAutomaticoAutomazioneType_DopoXMinutiInserimentoOrdine", typeof(EnumResources))]
        DopoXMinutiInserimentoOrdine = 6,
        [LocalizedDescription("EventoInvioAutomaticoAutomazioneType_DopoXMinutiCreazioneDocumento", typeof(EnumResources))]
        DopoXMinutiCreazioneDocumento = 7,
    }
    /// <summary>
    /// Thirteen values from 0. Names overlap with the email event enums, but the numbers differ;
    /// HardBounce is 3 here.
    /// </summary>
    public enum EventoInvioType
    {
                [LocalizedDescription("EventoInvioType_Nessuno", typeof(EnumResources))]
        Nessuno = 0,
        [LocalizedDescription("EventoInvioType_Letto", typeof(EnumResources))]
        Letto = 1,
        [LocalizedDescription("EventoInvioType_Disiscritto", typeof(EnumResources))]
        Disiscritto = 2,
        [LocalizedDescription("EventoInvioType_HardBounce", typeof(EnumResources))]
        HardBounce = 3,
        [LocalizedDescription("EventoInvioType_SoftBounce", typeof(EnumResources))]
        SoftBounce = 4,
        [LocalizedDescription("EventoInvioType_Click", typeof(EnumResources))]
        Click = 5,
        [LocalizedDescription("EventoInvioType_Spam", typeof(EnumResources))]
        Spam = 6,
        [LocalizedDescription("EventoInvioType_Bloccato", typeof(EnumResources))]
        Bloccato = 7,
        [LocalizedDescription("EventoInvioType_EmailNonValida", typeof(EnumResources))]
        EmailNonValida = 8,
        [LocalizedDescription("EventoInvioType_PrimaApertura", typeof(EnumResources))]
        PrimaApertura = 9,
        [LocalizedDescription("EventoInvioType_Recapitato", typeof(EnumResources))]
        Recapitato = 10,
        [LocalizedDescription("EventoInvioType_Posticipato", typeof(EnumResources))]
        Posticipato = 11,
        [LocalizedDescription("EventoInvioType_Inviato", typeof(EnumResources))]
        Inviato = 12,
    }
    /// <summary>
    /// NoExport is 0, so an unset format means no export.
    /// </summary>
    public enum ExportFormatType
    {
                NoExport = 0,
        Excel = 1,
        Pdf = 2,
        Csv = 3,
    }
    /// <summary>
    /// Three values from 0; Ko is 2 here and in FatturaElettronicaEsitoInvioType.
    /// </summary>
    public enum FatturaElettronicaEsitoEsportazioneType
    {
                [LocalizedDescription("FatturaElettronicaEsitoEsportazioneType_NonEsportata", typeof(EnumResources))]
        NonEsportata = 0,
        [LocalizedDescription("FatturaElettronicaEsitoEsportazioneType_Ok", typeof(EnumResources))]
        Ok = 1,
        [LocalizedDescription("FatturaElettronicaEsitoEsportazioneType_Ko", typeof(EnumResources))]
        Ko = 2,
    }
    /// <summary>
    /// Five values from 0 with NonInviata as the default.
    /// </summary>
    public enum FatturaElettronicaEsitoInvioType
    {
                [LocalizedDescription("FatturaElettronicaEsitoInvioType_NonInviata", typeof(EnumResources))]
        NonInviata = 0,
        [LocalizedDescription("FatturaElettronicaEsitoInvioType_Inviata", typeof(EnumResources))]
        Inviata = 1,
        [LocalizedDescription("FatturaElettronicaEsitoInvioType_Ko", typeof(EnumResources))]
        Ko = 2,
        [LocalizedDescription("FatturaElettronicaEsitoInvioType_Accettata", typeof(EnumResources))]
        Accettata = 3,
        [LocalizedDescription("FatturaElettronicaEsitoInvioType_Rifiutata", typeof(EnumResources))]
        Rifiutata = 4,
    }
    /// <summary>
    /// Seven values from 0; NonEsportataInviata is the default.
    /// </summary>
    public enum FatturaElettronicaEsitoLogType
    {
                [LocalizedDescription("FatturaElettronicaEsitoLogType_NonEsportataInviata", typeof(EnumResources))]
        NonEsportataInviata = 0,
        [LocalizedDescription("FatturaElettronicaEsitoLogType_Esportata", typeof(EnumResources))]
        Esportata = 1,
        [LocalizedDescription("FatturaElettronicaEsitoLogType_Inviata", typeof(EnumResources))]
        Inviata = 2,
        [LocalizedDescription("FatturaElettronicaEsitoLogType_Accettata", typeof(EnumResources))]
        Accettata = 3,
        [LocalizedDescription("FatturaElettronicaEsitoLogType_KoEsportazione", typeof(EnumResources))]
        KoEsportazione = 4,
        [LocalizedDescription("FatturaElettronicaEsitoLogType_KoInvio", typeof(EnumResources))]
        KoInvio = 5,
        [LocalizedDescription("FatturaElettronicaEsitoLogType_ControlloEsitoDopoInvio", typeof(EnumResources))]
        ControlloEsitoDopoInvio = 6,
    }
    /// <summary>
    /// Nineteen contiguous values from 0 to 18 with no attributes, so labels are the member names
    /// as written; GetNameFromValue(13) gives "NE_ACCETTAZIONE". ParseEnum ignores case, so "none"
    /// parses to NONE.
    /// </summary>
    public enum FatturaElettronicaSdiTipoNotificaARType
    {
                AT = 0,
        DT = 1,
        EC = 2,
        ED = 3,
        EF = 4,
        EL = 5,
        MC = 6,
        MT = 7,
        NE = 8,
        NS = 9,
        RC = 10,
        SE = 11,
        NA = 12,
        NE_ACCETTAZIONE = 13,
        NE_RIFIUTO = 14,
        EC_ACCETTAZIONE = 15,
        EC_RIFIUTO = 16,
        NONE = 17,
        MetadatiInvioFattura = 18
    }
    /// <summary>
    /// Values of the options Fidelity_MotoreCalcoloOnline and Coupon_MotoreCalcoloOnline.
    /// </summary>
    public enum FidelityMotoreCalcoloOnlineOptionType
    {
        /// <summary>
        /// MotoreInLocale is 0, so an option stored as 0 or left at its default maps to it.
        /// </summary>
        MotoreInLocale = 0,
        MotoreOnlineInZefiro = 1,
    }
    /// <summary>
    /// Two values from 0; MaggioreDiSogliaBonus is the default.
    /// </summary>
    public enum FidelityTipoBonusType
    {
                [LocalizedDescription("FidelityTipoBonusType_MaggioreDiSogliaBonus", typeof(EnumResources))]
        MaggioreDiSogliaBonus = 0,
        [LocalizedDescription("FidelityTipoBonusType_OgniSogliaBonus", typeof(EnumResources))]
        OgniSogliaBonus = 1,
    }
    /// <summary>
    /// Zero-based, so the default mode is Punti.
    /// </summary>
    public enum FidelityTipoMontanteModalitaType
    {
                Punti = 0, //Il montante si esprime in punti.
        Importo = 1, //Il montante si esprime in euro usando un tasso di conversione.
        Prepagata = 2, //Il montante si accumula usando una carta prepagata.
    }
    /// <summary>
    /// Six contiguous values from 0 to 5, with Spesa as the default.
    /// </summary>
    public enum FidelityTipoRegolaType
    {
                Spesa = 0, //Regola spesa
        Reparto = 1, //Regola reparto
        CategoriaValore = 2, //Regola categoria a valore
        CategoriaQuantita = 3, //Regola categoria a quantità
        Articolo = 4, //Regola articolo
        Coupon = 5, //Regola coupon
    }
    /// <summary>
    /// Two values from 0; GiorniDiValidita is the default.
    /// </summary>
    public enum FidelityTipoValiditaType
    {
                [LocalizedDescription("FidelityTipoValiditaType_GiorniDiValidita", typeof(EnumResources))]
        GiorniDiValidita = 0,
        [LocalizedDescription("FidelityTipoValiditaType_DateDiValidita", typeof(EnumResources))]
        DateDiValidita = 1,
    }
    /// <summary>
    /// GreaterThan is 0 and LessThan 1 here, but 6 and 15 in SearchOperatorType, so the two
    /// operator sets do not share numbers.
    /// </summary>
    public enum FiltraSoggettoSearchOperatorType
    {
                [LocalizedDescription("FiltraSoggettoSearchOperatorType_GreaterThan", typeof(EnumResources))]
        GreaterThan = 0,
        [LocalizedDescription("FiltraSoggettoSearchOperatorType_LessThan", typeof(EnumResources))]
        LessThan = 1,
    }
    /// <summary>
    /// Empty is 0, so an unset shape is Empty.
    /// </summary>
    public enum FormaGeometricaType
    {
                Empty = 0,//vuoto
        Rettangolo = 1,//Rettangolo
        Ovale = 2,//Ovale
        Rombo = 3,//Rombo
    }
    /// <summary>
    /// Five values from 1; 0 names no member.
    /// </summary>
    public enum FormatoPietanzaDueType
    {
                FormatoNormale = 1,
        FormatoLibero1 = 2,
        FormatoLibero2 = 3,
        FormatoLibero3 = 4,
        FormatoLibero4 = 5,
    }
    /// <summary>
    /// Seven contiguous values from 0, with Textfield as the default.
    /// </summary>
    public enum FormioType
    {
                Textfield = 0,
        Textarea = 1,
        Number = 2,
        Select = 3,
        Panel = 4,
        Columns = 5,
        Checkbox = 6,
    }
    /// <summary>
    /// Two values from 1; 0 names no member.
    /// </summary>
    public enum GiacenzaOperationType
    {
                Regular = 1,
        Goofy = 2,
    }
    /// <summary>
    /// Lunedi is 0 and Domenica 6, whereas System.DayOfWeek puts Sunday at 0 and Monday at 1.
    /// Casting between the two by number shifts every day: DayOfWeek.Monday, value 1, cast here
    /// gives Martedi.
    /// </summary>
    public enum GiornoSettimanaType
    {
                [LocalizedDescription("GiornoSettimanaType_Lunedi", typeof(EnumResources))]
        Lunedi = 0,
        [LocalizedDescription("GiornoSettimanaType_Martedi", typeof(EnumResources))]
        Martedi = 1,
        [LocalizedDescription("GiornoSettimanaType_Mercoledi", typeof(EnumResources))]
        Mercoledi = 2,
        [LocalizedDescription("GiornoSettimanaType_Giovedi", typeof(EnumResources))]
        Giovedi = 3,
        [LocalizedDescription("GiornoSettimanaType_Venerdi", typeof(EnumResources))]
        Venerdi = 4,
        [LocalizedDescription("GiornoSettimanaType_Sabato", typeof(EnumResources))]
        Sabato = 5,
        [LocalizedDescription("GiornoSettimanaType_Domenica", typeof(EnumResources))]
        Domenica = 6
    }
    /// <summary>
    /// The key "Normale" is the same string TipoComandaType uses; NoTab is 3, not 0.
    /// </summary>
    public enum GrigliaTabType
    {
                [LocalizedDescription("Normale", typeof(EnumResources))]
        Normale = 0,
        [LocalizedDescription("Griglia", typeof(EnumResources))]
        Griglia = 1,
        [LocalizedDescription("GrigliaTabType_TabConCampiFissi", typeof(EnumResources))]
        TabConCampiFissi = 2,
        [LocalizedDescription("NoTab", typeof(EnumResources))]
        NoTab = 3,
    }
    /// <summary>
    /// Two values from 1; 0 names no member.
    /// </summary>
    public enum GruppoAbilitativoType
    {
                [LocalizedDescription("GruppoAbilitativoType_Visibilita", typeof(EnumResources))]
        Visibilita = 1,
        [LocalizedDescription("GruppoAbilitativoType_PermessiReport", typeof(EnumResources))]
        PermessiReport = 2,
    }
    /// <summary>
    /// Twelve contiguous values from Nessuno at 0 to Utente at 11.
    /// </summary>
    public enum GruppoEntitaType
    {
                [LocalizedDescription("GruppoEntitaType_Nessuno", typeof(EnumResources))]
        Nessuno = 0,
        [LocalizedDescription("GruppoEntitaType_AnagraficaGestionale", typeof(EnumResources))]
        AnagraficaGestionale = 1,
        [LocalizedDescription("GruppoEntitaType_AnagraficaLocale", typeof(EnumResources))]
        AnagraficaLocale = 2,
        [LocalizedDescription("GruppoEntitaType_AnagraficaGenerica", typeof(EnumResources))]
        AnagraficaGenerica = 3,
        [LocalizedDescription("GruppoEntitaType_Attivita", typeof(EnumResources))]
        Attivita = 4,
        [LocalizedDescription("GruppoEntitaType_Automazione", typeof(EnumResources))]
        Automazione = 5,
        [LocalizedDescription("GruppoEntitaType_BuonoFidelityPromo", typeof(EnumResources))]
        BuonoFidelityPromo = 6,
        [LocalizedDescription("GruppoEntitaType_Documento", typeof(EnumResources))]
        Documento = 7,
        [LocalizedDescription("GruppoEntitaType_EntitaCondivisa", typeof(EnumResources))]
        EntitaCondivisa = 8,
        [LocalizedDescription("GruppoEntitaType_Presenza", typeof(EnumResources))]
        Presenza = 9,
        [LocalizedDescription("GruppoEntitaType_Sistema", typeof(EnumResources))]
        Sistema = 10,
        [LocalizedDescription("GruppoEntitaType_Utente", typeof(EnumResources))]
        Utente = 11,
    }
    /// <summary>
    /// Two values; BackgroundJob is 0 and so the default.
    /// </summary>
    public enum HangfireJobType
    {
                BackgroundJob = 0,
        RecurringJob = 1,
    }
    /// <summary>
    /// Declared out of numeric order: Non_Definita comes last but is 0, so it is the default and is
    /// listed first by Stringify and Enum.GetValues.
    /// </summary>
    public enum ImmagineType
    {
                [LocalizedDescription("ImmagineCopertina", typeof(EnumResources))]
        ImmagineCopertina = 1,
        [LocalizedDescription("ImmagineGenerica", typeof(EnumResources))]
        ImmagineGenerica = 2,
        [LocalizedDescription("Non_Definita", typeof(EnumResources))]
        Non_Definita = 0,
    }
    /// <summary>
    /// Four values from 0; Tutto is the default.
    /// </summary>
    public enum ImportDataType
    {
                Tutto = 0,
        Statistiche = 1, //Porta tutte le tabelle delle statistiche
        TuttoFast = 2,
        StatisticheFast = 3, //Porta tutte le tabelle delle statistiche seguendo una logica diversa, velocizzando
    }
    /// <summary>
    /// Zero-based with Nessuno as the default; the keys use a prefix that differs from the type's
    /// own name, so they must be searched as written.
    /// </summary>
    public enum IngenicoCardType
    {
                [LocalizedDescription("IngenicoCardTypeType_Nessuno", typeof(EnumResources))]
        Nessuno = 0,
        [LocalizedDescription("IngenicoCardTypeType_PagoBancomatCard", typeof(EnumResources))]
        PagoBancomatCard = 1,
        [LocalizedDescription("IngenicoCardTypeType_CreditCard", typeof(EnumResources))]
        CreditCard = 2,
        [LocalizedDescription("IngenicoCardTypeType_OtherCard", typeof(EnumResources))]
        OtherCard = 3,
    }
    /// <summary>
    /// None is 0; Insert, Update and Delete take 1 to 3, the same numbers as ServiceOperationType.
    /// </summary>
    public enum IudOperationType
    {
                None = 0,
        Insert = 1,
        Update = 2,
        Delete = 3
    }
    /// <summary>
    /// Two values from 1; 0 names no member.
    /// </summary>
    public enum LicenzaNaturaType
    {
                Normale = 1, //Normale
        Integrativa = 2, //Integrativa
    }
    /// <summary>
    /// Two values from 1; 0 names no member.
    /// </summary>
    public enum LicenzaType
    {
                Noleggio = 1, //Noleggio
        Timebomb = 2, //Timebomb
    }
    /// <summary>
    /// Six values from 0, with Illimitato as the default and Anno as 5.
    /// </summary>
    public enum LimiteTemporaleCouponType
    {
                [LocalizedDescription("LimiteTemporaleCouponType_Illimitato", typeof(EnumResources))]
        Illimitato = 0,
        [LocalizedDescription("LimiteTemporaleCouponType_Ora", typeof(EnumResources))]
        Ora = 1,
        [LocalizedDescription("LimiteTemporaleCouponType_Giorno", typeof(EnumResources))]
        Giorno = 2,
        [LocalizedDescription("LimiteTemporaleCouponType_Settimana", typeof(EnumResources))]
        Settimana = 3,
        [LocalizedDescription("LimiteTemporaleCouponType_Mese", typeof(EnumResources))]
        Mese = 4,
        [LocalizedDescription("LimiteTemporaleCouponType_Anno", typeof(EnumResources))]
        Anno = 5,
    }
    /// <summary>
    /// Statica is 0 and the default.
    /// </summary>
    public enum ListaDestinatarioTipoType
    {
                [LocalizedDescription("ListaDestinatarioTipoType_Statica", typeof(EnumResources))]
        Statica = 0,
        [LocalizedDescription("ListaDestinatarioTipoType_Dinamica", typeof(EnumResources))]
        Dinamica = 1,
    }
    /// <summary>
    /// Three values from 1; 0 names no member.
    /// </summary>
    public enum ListiniDueType
    {
                Listino1 = 1,
        Listino2 = 2,
        Listino3 = 3
    }
    /// <summary>
    /// Five values whose numbers rise from Debug at 0 to Fatal at 4.
    /// </summary>
    public enum LoggingEventType
    {
                Debug = 0,
        Information = 1,
        Warning = 2,
        Error = 3,
        Fatal = 4,
    }
    /// <summary>
    /// Starts at 1, so 0 names no member; the keys are bare member names without a type prefix.
    /// </summary>
    public enum MenuRistorazionePrezzoType
    {
                [LocalizedDescription("DaListino", typeof(EnumResources))]
        DaListino = 1, //Da listino
        [LocalizedDescription("DaMenuTestata", typeof(EnumResources))]
        DaMenuTestata = 2, //Da menu testata
        [LocalizedDescription("DaMenuDettaglio", typeof(EnumResources))]
        DaMenuDettaglio = 3, //Da menu dettaglio
        [LocalizedDescription("DaMenuTestataConDettaglio", typeof(EnumResources))]
        DaMenuTestataConDettaglio = 4, //Da menu testata e poi menu dettaglio
        [LocalizedDescription("MenuPagina", typeof(EnumResources))]
        MenuPagina = 5, //Da menu pagina
    }
    /// <summary>
    /// Four values from 0; Destinatario is the default.
    /// </summary>
    public enum MessaggioAutomaticoContestoType
    {
                [LocalizedDescription("MessaggioAutomaticoContestoType_Destinatario", typeof(EnumResources))]
        Destinatario = 0,
        [LocalizedDescription("MessaggioAutomaticoContestoType_Comanda", typeof(EnumResources))]
        Comanda = 1,
        [LocalizedDescription("MessaggioAutomaticoContestoType_Documenti", typeof(EnumResources))]
        Documenti = 2,
        [LocalizedDescription("MessaggioAutomaticoContestoType_Coupon", typeof(EnumResources))]
        Coupon = 3,
    }
    /// <summary>
    /// Three values from 0; TotaleTransazione is the default.
    /// </summary>
    public enum ModalitaCalcoloCouponType
    {
                [LocalizedDescription("ModalitaCalcoloCouponType_TotaleTransazione", typeof(EnumResources))]
        TotaleTransazione = 0,
        [LocalizedDescription("ModalitaCalcoloCouponType_SuArticoli", typeof(EnumResources))]
        SuArticoli = 1,
        [LocalizedDescription("ModalitaCalcoloCouponType_SuCategorie", typeof(EnumResources))]
        SuCategorie = 2,
    }
    /// <summary>
    /// Two values from 0; each key repeats the member name after the type prefix.
    /// </summary>
    public enum ModalitaCalcoloDistanzaKmlType
    {
                [LocalizedDescription("ModalitaCalcoloDistanzaKmlType_DistanzaInLineaAria", typeof(EnumResources))]
        DistanzaInLineaAria = 0, //Distanza in linea aria
        [LocalizedDescription("ModalitaCalcoloDistanzaKmlType_PercordoPiuBreve", typeof(EnumResources))]
        PercordoPiuBreve = 1, //Percordo più breve
    }
    /// <summary>
    /// Contanti is 0 and the list runs to 12. RegistrazioneIncassoPagamentoType has the same
    /// payment kinds shifted up by one because of its Nessuno at 0: Pos is 1 here and POS is 2
    /// there.
    /// </summary>
    public enum ModalitaIncassoType
    {
                Contanti = 0,
        Pos = 1,
        CartaCredito = 2,
        Assegno = 3,
        Ticket = 4,
        NonRiscossoBeni = 5,
        Prepagata = 6,
        RestoTicketNonRiscossoBeni = 7,
        ScontoAPagare = 8,
        NonRiscossoServizi = 9,
        NonRiscossoSegueFattura = 10,
        RestoTicketNonRiscossoServizi = 11,
        ScontoAPagareBuonoMultiuso = 12,
    }
    /// <summary>
    /// Three values from 0; PrimoSlotOrarioSuccessivo is the default.
    /// </summary>
    public enum ModalitaInserimentoOrdineType
    {
                [LocalizedDescription("ModalitaInserimentoOrdineType_PrimoSlotOrarioSuccessivo", typeof(EnumResources))]
        PrimoSlotOrarioSuccessivo = 0,
        [LocalizedDescription("ModalitaInserimentoOrdineType_PrimoSlotLiberoOccupazioneForno", typeof(EnumResources))]
        PrimoSlotLiberoOccupazioneForno = 1,
        [LocalizedDescription("ModalitaInserimentoOrdineType_PrimaPossibile", typeof(EnumResources))]
        PrimaPossibile = 2
    }
    /// <summary>
    /// SuCategorie is 2 here but 1 in ModalitaRiscossioneScontoCouponType.
    /// </summary>
    public enum ModalitaRiscossioneCouponType
    {
                [LocalizedDescription("ModalitaRiscossioneCouponType_Sempre", typeof(EnumResources))]
        Sempre = 0,
        [LocalizedDescription("ModalitaRiscossioneCouponType_SuArticoli", typeof(EnumResources))]
        SuArticoli = 1,
        [LocalizedDescription("ModalitaRiscossioneCouponType_SuCategorie", typeof(EnumResources))]
        SuCategorie = 2,
    }
    /// <summary>
    /// Two values from 0; Sempre is the default.
    /// </summary>
    public enum ModalitaRiscossioneScontoCouponType
    {
                [LocalizedDescription("ModalitaRiscossioneScontoCouponType_Sempre", typeof(EnumResources))]
        Sempre = 0,
        [LocalizedDescription("ModalitaRiscossioneScontoCouponType_SuCategorie", typeof(EnumResources))]
        SuCategorie = 1,
    }
    /// <summary>
    /// Three values from 1; 0 names no member.
    /// </summary>
    public enum NPOICellStyleType
    {
                Data = 1,
        Decimal = 2,
        Numeric = 3,
    }
    /// <summary>
    /// Three values from 1; 0 names no member.
    /// </summary>
    public enum NaturaCategoriaType
    {
                Retail = 1,
        RistorazionePietanza = 2,
        RistorazioneVariazione = 3
    }
    /// <summary>
    /// Same names and numbers as SmsStatusType and as the first three members of
    /// EmailAutomazioneStatusType.
    /// </summary>
    public enum NotificaAppStatusType
    {
                [LocalizedDescription("NotificaAppStatusType_DaInviare", typeof(EnumResources))]
        DaInviare = 0,
        [LocalizedDescription("NotificaAppStatusType_Inviato", typeof(EnumResources))]
        Inviato = 1,
        [LocalizedDescription("NotificaAppStatusType_NonInviato", typeof(EnumResources))]
        NonInviato = 2,
    }
    /// <summary>
    /// Principale is 0 and the default.
    /// </summary>
    public enum NotificaType
    {
                Principale = 0,
        Secondaria = 1,
    }
    /// <summary>
    /// Four values from 1; 0 names no member.
    /// </summary>
    public enum NotificationObjectType
    {
                Info = 1,
        Warning = 2,
        Error = 3,
        Success = 4
    }
    /// <summary>
    /// Seven contiguous values from 0, with Tutto as the default.
    /// </summary>
    public enum OpzioneRetriveType
    {
                Tutto = 0,
        Dashboard = 1,
        Cliente = 2,
        Articolo = 3,
        Automazione = 4,
        Documenti = 5,
        ZefiroExtesions = 6
    }
    /// <summary>
    /// Three values from 0; NessunaBanca is the default.
    /// </summary>
    public enum PagamentoAppoggioBancarioType
    {
                [LocalizedDescription("PagamentoAppoggioBancarioType_NessunaBanca", typeof(EnumResources))]
        NessunaBanca = 0,
        [LocalizedDescription("PagamentoAppoggioBancarioType_BancaCliente", typeof(EnumResources))]
        BancaCliente = 1,
        [LocalizedDescription("PagamentoAppoggioBancarioType_Aziendale", typeof(EnumResources))]
        Aziendale = 2,
    }
    /// <summary>
    /// Five values from 1; 0 names no member.
    /// </summary>
    public enum PathStorageType
    {
                PathStorageExportTemp = 1,
        PathStorageImage = 2,
        PathStorageAttachment = 3,
        PathStorageWlocalhostEmailBuilder = 4,
        PathStorageExportContactSendInBlueTemp = 5
    }
    /// <summary>
    /// Sempre is 0 and the default.
    /// </summary>
    public enum PeriodoEmissioneCouponType
    {
                [LocalizedDescription("PeriodoEmissioneCouponType_Sempre", typeof(EnumResources))]
        Sempre = 0,
        [LocalizedDescription("PeriodoEmissioneCouponType_PeriodoSpecifico", typeof(EnumResources))]
        PeriodoSpecifico = 1,
    }
    /// <summary>
    /// Three values from 0; PuntoCassa is the default.
    /// </summary>
    public enum PiattaformaEmissioneCouponType
    {
                PuntoCassa = 0,
        Totem = 1,
        Sito = 2,
    }
    /// <summary>
    /// Four values from 1; 0 names no member.
    /// </summary>
    public enum PorzionePietanzaDueType
    {
                PorzioneIntera = 1,
        PorzioneMezzo = 2,
        PorzioneTerzo = 3,
        PorzioneQuarto = 4,
    }
    /// <summary>
    /// Empty is 0, so an unset position is Empty.
    /// </summary>
    public enum PosizioneType
    {
                Empty = 0,
        Sala = 1, //Sala
        Tavolo = 2, //Tavolo
        Sottotavolo = 3, //Sotto tavolo
    }
    /// <summary>
    /// Eight contiguous values from EntrataStandard at 0 to Pausa at 7.
    /// </summary>
    public enum PresenzaType
    {
                EntrataStandard = 0,
        Rol = 1,
        Ferie = 2,
        Malattia = 3,
        Infortunio = 4,
        Festivita = 5,
        EntrataOccasionale = 6,
        Pausa = 7
    }
    /// <summary>
    /// Same layout as PrioritaSpeseIncassoPagamentoType, but a separate type; both start at 1.
    /// </summary>
    public enum PrioritaSpeseBolloPagamentoType
    {
                Cliente = 1,
        Pagamento = 2,
    }
    /// <summary>
    /// Cliente 1 and Pagamento 2, with no zero member.
    /// </summary>
    public enum PrioritaSpeseIncassoPagamentoType
    {
                Cliente = 1,
        Pagamento = 2,
    }
    /// <summary>
    /// A single member at 0, so every default value of this type is CodiceFidelity.
    /// </summary>
    public enum ProgressivoGenericoType
    {
                CodiceFidelity = 0, //Progressivo usato per generare il Codice Fidelity Zefiro
    }
    /// <summary>
    /// The member names Long and String are plain identifiers here; ParseEnum("string") returns
    /// String.
    /// </summary>
    public enum ProponiCodiceAutocompleteType
    {
                Long = 0,
        String = 1,
    }
    /// <summary>
    /// Two values from 0; CaricaDatoCorrente is the default.
    /// </summary>
    public enum ProprietaCausaleDettaglioType
    {
                [LocalizedDescription("ProprietaCausaleDettaglioType_CaricaDatoCorrente", typeof(EnumResources))]
        CaricaDatoCorrente = 0, //Se viene chiamato il servizio mentre sta caricando il documento con i dati correnti, viene scritto nel documento
        [LocalizedDescription("ProprietaCausaleDettaglioType_SelezionaDatoEsterno", typeof(EnumResources))]
        SelezionaDatoEsterno = 1, //Viene mostrato un popup di ricerca in modo tale da far scegliere un dato e scriverlo nel documento
    }
    /// <summary>
    /// Nessuno is 0 and the default; the other two members take 1 and 2.
    /// </summary>
    public enum ProviderConteggioPersoneType
    {
                [LocalizedDescription("ProviderConteggioPersoneType_Nessuno", typeof(EnumResources))]
        Nessuno = 0,
        [LocalizedDescription("ProviderConteggioPersoneType_Vemcount", typeof(EnumResources))]
        Vemcount = 1,
        [LocalizedDescription("ProviderConteggioPersoneType_TcAnalytics", typeof(EnumResources))]
        TcAnalytics = 2
    }
    /// <summary>
    /// Nessuno is 0 and the default.
    /// </summary>
    public enum ProviderEmailType
    {
                Nessuno = 0,
        SendInBlue = 1
    }
    /// <summary>
    /// Three values from 0; Nessuno is the default.
    /// </summary>
    public enum ProviderNotificaAppType
    {
                Nessuno = 0,
        WebApp = 1,
        Dordator = 2,
    }
    /// <summary>
    /// Nessuno is 0 and the default.
    /// </summary>
    public enum ProviderSmsType
    {
                Nessuno = 0,
        Esendex = 1
    }
    /// <summary>
    /// Two values from 0; DocumentoAcquisto is the default.
    /// </summary>
    public enum PubblicaAmministrazioneType
    {
                [LocalizedDescription("PubblicaAmministrazioneType_DocumentoAcquisto", typeof(EnumResources))]
        DocumentoAcquisto = 0, //Ha sulla testa il Documento di Acquisto da cui è stata generata
        [LocalizedDescription("PubblicaAmministrazioneType_FatturaCollegata", typeof(EnumResources))]
        FatturaCollegata = 1, //Ha sulla testa la Fattura Collegata a cui è stata collegata
    }
    /// <summary>
    /// The member Quantità contains an accented letter. ParseEnum must be given that spelling:
    /// "Quantita" throws ArgumentException.
    /// </summary>
    public enum QuantitativoMinimoEmissioneCouponType
    {
                Importo = 0,
        Quantità = 1,
    }
    /// <summary>
    /// Same two members and numbers as QuantitativoMinimoEmissioneCouponType, accented Quantità
    /// included.
    /// </summary>
    public enum QuantitativoMinimoRiscossioneCouponType
    {
                Importo = 0,
        Quantità = 1,
    }
    /// <summary>
    /// Four values from 1; 0 names no member.
    /// </summary>
    public enum QueryColonnaAlignType
    {
                Left = 1,
        Right = 2,
        Center = 3,
        Justify = 4
    }
    /// <summary>
    /// Ten values from 1. Most keys are bare member names, but Quantita and DataOra use a type
    /// prefix; NumeroIntero and NumeroDecimale are shared with QueryResultType.
    /// </summary>
    public enum QueryColonnaFormatoType
    {
                [LocalizedDescription("CurrencyPrezzoVendita", typeof(EnumResources))]
        CurrencyPrezzoVendita = 1,
        [LocalizedDescription("Data", typeof(EnumResources))]
        Data = 2,
        [LocalizedDescription("Ora", typeof(EnumResources))]
        Ora = 3,
        [LocalizedDescription("NumeroIntero", typeof(EnumResources))]
        NumeroIntero = 4,
        [LocalizedDescription("NumeroDecimale", typeof(EnumResources))]
        NumeroDecimale = 5,
        [LocalizedDescription("Percentuale", typeof(EnumResources))]
        Percentuale = 6,
        [LocalizedDescription("NoFormat", typeof(EnumResources))]
        NoFormat = 7,
        [LocalizedDescription("CurrencyPrezzoAcquisto", typeof(EnumResources))]
        CurrencyPrezzoAcquisto = 8,
        [LocalizedDescription("QueryColonnaFormatoType_Quantita", typeof(EnumResources))]
        Quantita = 9,
        [LocalizedDescription("QueryColonnaFormatoType_DataOra", typeof(EnumResources))]
        DataOra = 10,
    }
    /// <summary>
    /// Three values from 1; 0 names no member.
    /// </summary>
    public enum QueryColonnaOrderType
    {
                [LocalizedDescription("Crescente", typeof(EnumResources))]
        Crescente = 1,
        [LocalizedDescription("Descrescente", typeof(EnumResources))]
        Descrescente = 2,
        /// <summary>
        /// This key joins the type name and member name without an underscore, unlike the prefixed
        /// keys elsewhere.
        /// </summary>
        [LocalizedDescription("QueryColonnaOrderTypeDefault", typeof(EnumResources))]
        Default = 3
    }
    /// <summary>
    /// Four values from 1; 0 names no member.
    /// </summary>
    public enum QueryColonnaTipoType
    {
                Testo = 1,
        Numerico = 2,
        Booleano = 3,
        Data = 4
    }
    /// <summary>
    /// Numbering starts at 8, so 0 to 7 are undefined and GetNameFromValue throws for them.
    /// </summary>
    public enum QueryFiltroTipoType
    {
                [LocalizedDescription("QueryFiltroTipoType_Multiselect", typeof(EnumResources))]
        Multiselect = 8,
        [LocalizedDescription("QueryFiltroTipoType_Datetime", typeof(EnumResources))]
        Datetime = 9,
        [LocalizedDescription("QueryFiltroTipoType_InputText", typeof(EnumResources))]
        InputText = 10,
        [LocalizedDescription("QueryFiltroTipoType_InputNumber", typeof(EnumResources))]
        InputNumber = 11,
        [LocalizedDescription("QueryFiltroTipoType_Combobox", typeof(EnumResources))]
        Combobox = 12,
        [LocalizedDescription("QueryFiltroTipoType_Date", typeof(EnumResources))]
        Date = 13,
        [LocalizedDescription("QueryFiltroTipoType_Time", typeof(EnumResources))]
        Time = 14,
        [LocalizedDescription("QueryFiltroTipoType_Bool", typeof(EnumResources))]
        Bool = 15,
    }
    /// <summary>
    /// A single member at 1, so the zero default names no member.
    /// </summary>
    public enum QueryFiltroValidatoreTipoType
    {
                [LocalizedDescription("QueryFiltroValidatoreTipoType_Required", typeof(EnumResources))]
        Required = 1
    }
    /// <summary>
    /// Percentuale, Importo and Tabella have no attribute, so their labels fall back to the member
    /// name, while the others can take a description.
    /// </summary>
    public enum QueryResultType
    {
                Percentuale = 1, //Percentuale
        [LocalizedDescription("NumeroIntero", typeof(EnumResources))]
        NumeroIntero = 2, //Numero Intero
        Importo = 3, //Importo
        Tabella = 4, //Tabella
        [LocalizedDescription("TabellaPivot", typeof(EnumResources))]
        TabellaPivot = 5, //Tabella Pivot
        [LocalizedDescription("NumeroDecimale", typeof(EnumResources))]
        NumeroDecimale = 6
    }
    /// <summary>
    /// QueryStatistica is 0 and the default.
    /// </summary>
    public enum QueryType
    {
                QueryStatistica = 0,
        QueryReport = 1,
    }
    /// <summary>
    /// Three values from 0; ListinoVendita is the default.
    /// </summary>
    public enum RecuperoPrezzoListinoType
    {
                [LocalizedDescription("RecuperoPrezzoListinoType_ListinoVendita", typeof(EnumResources))]
        ListinoVendita = 0, //Listino vendita
        [LocalizedDescription("RecuperoPrezzoListinoType_PrezzoAcquisto", typeof(EnumResources))]
        PrezzoAcquisto = 1, //Prezzo acquisto
        [LocalizedDescription("RecuperoPrezzoListinoType_ListinoUfficiale", typeof(EnumResources))]
        ListinoUfficiale = 2, //Listino ufficiale
    }
    /// <summary>
    /// Two values from 0; CondizioniDocumento is the default.
    /// </summary>
    public enum RecuperoPrezzoType
    {
                [LocalizedDescription("RecuperoPrezzoType_CondizioniDocumento", typeof(EnumResources))]
        CondizioniDocumento = 0,
        [LocalizedDescription("RecuperoPrezzoType_RegolePrezzo", typeof(EnumResources))]
        RegolePrezzo = 1,
    }
    /// <summary>
    /// Each payment kind is ModalitaIncassoType's number plus one, from Contanti at 1 to
    /// ScontoAPagareBuonoMultiuso at 13. Some names are shortened, such as RestoTicketNRBeni, so
    /// converting by name between the two enums also fails.
    /// </summary>
    public enum RegistrazioneIncassoPagamentoType
    {
                Nessuno = 0,
        Contanti = 1,
        POS = 2,
        CartaCredito = 3,
        Assegno = 4,
        Ticket = 5,
        NonRiscossoBeni = 6,
        Prepagata = 7,
        RestoTicketNRBeni = 8,
        ScontoAPagare = 9,
        NonRiscossoServizi = 10,
        NonRiscossoSegueFattura = 11,
        RestoTicketNRServizi = 12,
        ScontoAPagareBuonoMultiuso = 13
    }
    /// <summary>
    /// Three values from Nessuno at 0.
    /// </summary>
    public enum RegistrazioneStatoType
    {
                Nessuno = 0,
        InModifica = 1,
        Modificato = 2
    }
    /// <summary>
    /// Value 2 is skipped, with Categoria at 3, so GetNameFromValue throws for 2.
    /// </summary>
    public enum RegolaPrezzoType
    {
                Produttore = 0,
        Reparto = 1,
        Categoria = 3,
        Articolo = 4,
        Prodotto = 5,
    }
    /// <summary>
    /// Two values from 0; VisualizzaloSuNegozio is the default.
    /// </summary>
    public enum ReportDoveVisualizzarloTipoAziendaType
    {
                [LocalizedDescription("ReportDoveVisualizzarloTipoAziendaType_VisualizzaloSuNegozio", typeof(EnumResources))]
        VisualizzaloSuNegozio = 0,
        [LocalizedDescription("ReportDoveVisualizzarloTipoAziendaType_VisualizzaloOvunque", typeof(EnumResources))]
        VisualizzaloOvunque = 1,
    }
    /// <summary>
    /// Three values from 0; Edit is the default.
    /// </summary>
    public enum ReportDoveVisualizzarloType
    {
                [LocalizedDescription("ReportDoveVisualizzarloType_Edit", typeof(EnumResources))]
        Edit = 0,
        [LocalizedDescription("ReportDoveVisualizzarloType_Griglia", typeof(EnumResources))]
        Griglia = 1,
        [LocalizedDescription("ReportDoveVisualizzarloType_Entrambi", typeof(EnumResources))]
        Entrambi = 2,
    }
    /// <summary>
    /// Three values from 0; NessunaSelezione is the default.
    /// </summary>
    public enum ReportSelezioneType
    {
                [LocalizedDescription("ReportSelezioneType_NessunaSelezione", typeof(EnumResources))]
        NessunaSelezione = 0,
        [LocalizedDescription("ReportSelezioneType_SelezioneSingola", typeof(EnumResources))]
        SelezioneSingola = 1,
        [LocalizedDescription("ReportSelezioneType_SelezioneMultipla", typeof(EnumResources))]
        SelezioneMultipla = 2,
    }
    /// <summary>
    /// Nessuno is 0 and the default.
    /// </summary>
    public enum RicorrenzaAutomazioneType
    {
                [LocalizedDescription("RicorrenzaAutomazioneType_Nessuno", typeof(EnumResources))]
        Nessuno = 0,
        [LocalizedDescription("RicorrenzaAutomazioneType_Compleanno", typeof(EnumResources))]
        Compleanno = 1,
    }
    /// <summary>
    /// Four values from 0; All is the default.
    /// </summary>
    public enum RistorazioneDefinizioneCombinazioneType
    {
                All = 0, //Vengono considerate nei calcoli tutte le combinazioni
        DefinizionePrezzo = 1, //Vengono considerate nei calcoli solo le combinazioni a prezzo
        DefinizionePrezzoMassimo = 2, //Vengono considerate nei calcoli solo le combinazioni a prezzo massimo
        DefinizioneQuantitaRicetta = 3, //Vengono considerate nei calcoli solo le combinazioni formula
    }
    /// <summary>
    /// No explicit values, so C# assigns 0 to FULL through 8 to YEAR in declaration order;
    /// inserting a member renumbers every member after it.
    /// </summary>
    public enum SchedulerDescriptionTypeEnum
    {
                FULL,
        TIMEOFDAY,
        SECONDS,
        MINUTES,
        HOURS,
        DAYOFWEEK,
        MONTH,
        DAYOFMONTH,
        YEAR,
    }
    /// <summary>
    /// Same numbers and keys as SpoolerStatusType, five values from 1 with no zero member.
    /// </summary>
    public enum SchedulerJobStatusType
    {
                [LocalizedDescription("Nuovo", typeof(EnumResources))]
        Nuovo = 1,
        [LocalizedDescription("InElaborazione", typeof(EnumResources))]
        InElaborazione = 2,
        [LocalizedDescription("Completato", typeof(EnumResources))]
        Completato = 3,
        [LocalizedDescription("InErrore", typeof(EnumResources))]
        InErrore = 4,
        [LocalizedDescription("Annullato", typeof(EnumResources))]
        Annullato = 5
    }
    /// <summary>
    /// Two values from 0; Sistema is the default.
    /// </summary>
    public enum SchedulerLogType
    {
                Sistema = 0, // Replica la dicitura della tipologia testata della tabella t_zefiro_log come specificato in PG2-45.
        Automazione = 1, // Replica la dicitura della tipologia testata della tabella t_zefiro_log come specificato in PG2-45.
    }
    /// <summary>
    /// Unknown is 0, so an unset trigger is Unknown.
    /// </summary>
    public enum SchedulerTriggerType
    {
                Unknown = 0,
        Cron = 1,
        Simple = 2,
        Daily = 3,
        Calendar = 4
    }
    /// <summary>
    /// Three values from Nessuno at 0.
    /// </summary>
    public enum ScontoType
    {
                Nessuno = 0,
        Sconto = 1,
        Ricarico = 2
    }
    /// <summary>
    /// And is 1 and Or is 2; 0 names no member.
    /// </summary>
    public enum SearchConnectorType
    {
                And = 1,
        Or = 2
    }
    /// <summary>
    /// Value 8 is skipped between GreaterThanOrEqualTo at 7 and IsEmpty at 9, and numbering starts
    /// at 1.
    /// </summary>
    public enum SearchOperatorType
    {
                Between = 1,
        Contains = 2,
        DoesNotContain = 3,
        EndsWith = 4,
        EqualTo = 5,
        GreaterThan = 6,
        GreaterThanOrEqualTo = 7,
        IsEmpty = 9,
        IsNotEmpty = 10,
        IsNotNull = 11,
        IsNotNullNorWhiteSpace = 12,
        IsNull = 13,
        IsNullOrWhiteSpace = 14,
        LessThan = 15,
        LessThanOrEqualTo = 16,
        NotEqualTo = 17,
        StartsWith = 18
    }
    /// <summary>
    /// Three values from 1; 0 names no member.
    /// </summary>
    public enum SemaforoType
    {
                Giallo = 1,
        Rosso = 2,
        Verde = 3,
    }
    /// <summary>
    /// Same numbers as IudOperationType, but without a zero member.
    /// </summary>
    public enum ServiceOperationType
    {
                Insert = 1,
        Update = 2,
        Delete = 3,
    }
    /// <summary>
    /// Empty is 0, so an unset value is Empty.
    /// </summary>
    public enum SessoType
    {
                [LocalizedDescription("SessoType_Empty", typeof(EnumResources))]
        Empty = 0,
        [LocalizedDescription("SessoType_Maschio", typeof(EnumResources))]
        Maschio = 1,
        [LocalizedDescription("SessoType_Femmina", typeof(EnumResources))]
        Femmina = 2,
    }
    /// <summary>
    /// Same names and numbers as NotificaAppStatusType.
    /// </summary>
    public enum SmsStatusType
    {
                [LocalizedDescription("SmsStatusType_DaInviare", typeof(EnumResources))]
        DaInviare = 0,
        [LocalizedDescription("SmsStatusType_Inviato", typeof(EnumResources))]
        Inviato = 1,
        [LocalizedDescription("SmsStatusType_NonInviato", typeof(EnumResources))]
        NonInviato = 2
    }
    /// <summary>
    /// Three values from 1. Retail and Ristorazione hold 1 and 2 here as in WidgetsType, but the
    /// third member differs.
    /// </summary>
    public enum SoftwareType
    {
                Retail = 1,
        Ristorazione = 2,
        Generico = 3,
    }
    /// <summary>
    /// Two values from 1, keyed by bare names.
    /// </summary>
    public enum SoggettoType
    {
                [LocalizedDescription("PersonaFisica", typeof(EnumResources))]
        PersonaFisica = 1,
        [LocalizedDescription("PersonaGiuridica", typeof(EnumResources))]
        PersonaGiuridica = 2,
    }
    /// <summary>
    /// Mirrors SchedulerJobStatusType, down to the same keys.
    /// </summary>
    public enum SpoolerStatusType
    {
                [LocalizedDescription("Nuovo", typeof(EnumResources))]
        Nuovo = 1,
        [LocalizedDescription("InElaborazione", typeof(EnumResources))]
        InElaborazione = 2,
        [LocalizedDescription("Completato", typeof(EnumResources))]
        Completato = 3,
        [LocalizedDescription("InErrore", typeof(EnumResources))]
        InErrore = 4,
        [LocalizedDescription("Annullato", typeof(EnumResources))]
        Annullato = 5
    }
    /// <summary>
    /// Two values from 0; Esportazione is the default.
    /// </summary>
    public enum SpoolerType
    {
                [LocalizedDescription("SpoolerType_Esportazione", typeof(EnumResources))]
        Esportazione = 0,
        [LocalizedDescription("SpoolerType_Cancellazione", typeof(EnumResources))]
        Cancellazione = 1,
    }
    /// <summary>
    /// Three values from 0; MenuId is the default.
    /// </summary>
    public enum StatisticaAbilitataInputType
    {
                MenuId = 0,
        TipoDocumentoId = 1,
        StatisticaAssociataId = 2
    }
    /// <summary>
    /// Seven values from 0. The keys join the type name and member name without an underscore.
    /// </summary>
    public enum StatisticaAmbitoTemporaleType
    {
                [LocalizedDescription("StatisticaAmbitoTemporaleTypeNessuno", typeof(EnumResources))]
        Nessuno = 0,
        [LocalizedDescription("StatisticaAmbitoTemporaleTypeGiornaliero", typeof(EnumResources))]
        Giornaliero = 1,
        [LocalizedDescription("StatisticaAmbitoTemporaleTypeSettimanale", typeof(EnumResources))]
        Settimanale = 2,
        [LocalizedDescription("StatisticaAmbitoTemporaleTypeMensile", typeof(EnumResources))]
        Mensile = 3,
        [LocalizedDescription("StatisticaAmbitoTemporaleTypeAnnuale", typeof(EnumResources))]
        Annuale = 4,
        [LocalizedDescription("StatisticaAmbitoTemporaleTypePersonalizzato", typeof(EnumResources))]
        Personalizzato = 5,
        [LocalizedDescription("StatisticaAmbitoTemporaleTypeAndamentale", typeof(EnumResources))]
        Andamentale = 6,
    }
    /// <summary>
    /// Three values from 0; Nessuno is the default.
    /// </summary>
    public enum StatisticaDisponibilitaDatiType
    {
                [LocalizedDescription("StatisticaDisponibilitaDatiType_Nessuno", typeof(EnumResources))]
        Nessuno = 0,
        [LocalizedDescription("StatisticaDisponibilitaDatiType_TempoReale", typeof(EnumResources))]
        TempoReale = 1,
        [LocalizedDescription("StatisticaDisponibilitaDatiType_Differita", typeof(EnumResources))]
        Differita = 2,
    }
    /// <summary>
    /// Ten values from 1. Only Report uses a prefixed key, and the "Widget" key is the same string
    /// WidgetType uses.
    /// </summary>
    public enum StatisticaType
    {
                [LocalizedDescription("Widget", typeof(EnumResources))]
        Widget = 1,
        [LocalizedDescription("Analisi", typeof(EnumResources))]
        Analisi = 2,
        [LocalizedDescription("Pivot", typeof(EnumResources))]
        Pivot = 3,
        [LocalizedDescription("WidgetMultiDonut", typeof(EnumResources))]
        WidgetMultiDonut = 4,
        [LocalizedDescription("AnalisiConChart", typeof(EnumResources))]
        AnalisiConChart = 5,
        [LocalizedDescription("AnalisiConDrillDown", typeof(EnumResources))]
        AnalisiConDrillDown = 6,
        [LocalizedDescription("WidgetTotalizzatoreGrafico", typeof(EnumResources))]
        WidgetTotalizzatoreGrafico = 7,
        [LocalizedDescription("WidgetTotalizzatoreCard", typeof(EnumResources))]
        WidgetTotalizzatoreCard = 8,
        [LocalizedDescription("WidgetGriglia", typeof(EnumResources))]
        WidgetGriglia = 9,
        [LocalizedDescription("StatisticaType_Report", typeof(EnumResources))]
        Report = 10,
    }
    /// <summary>
    /// Three values from 0. The key prefix lacks "Riga" from the type name, so keys must be
    /// searched as written.
    /// </summary>
    public enum StatoAccettazioneRigaPreventivoType
    {
                [LocalizedDescription("StatoAccettazionePreventivoType_DaConfermare", typeof(EnumResources))]
        DaConfermare = 0,
        [LocalizedDescription("StatoAccettazionePreventivoType_Accettata", typeof(EnumResources))]
        Accettata = 1,
        [LocalizedDescription("StatoAccettazionePreventivoType_NonAccettata", typeof(EnumResources))]
        NonAccettata = 2,
    }
    /// <summary>
    /// Five values from 0; Attiva is the default.
    /// </summary>
    public enum StatoAutomazioneType
    {
                [LocalizedDescription("StatoAutomazioneType_Attiva", typeof(EnumResources))]
        Attiva = 0,
        [LocalizedDescription("StatoAutomazioneType_Chiusa", typeof(EnumResources))]
        Chiusa = 1,
        [LocalizedDescription("StatoAutomazioneType_Sospesa", typeof(EnumResources))]
        Sospesa = 2,
        [LocalizedDescription("StatoAutomazioneType_InErrore", typeof(EnumResources))]
        InErrore = 3,
        [LocalizedDescription("StatoAutomazioneType_Inviata", typeof(EnumResources))]
        Inviata = 4,
    }
    /// <summary>
    /// Five values from 0; Attivo is the default.
    /// </summary>
    public enum StatoCouponType
    {
                [LocalizedDescription("StatoCouponType_Attivo", typeof(EnumResources))]
        Attivo = 0,
        [LocalizedDescription("StatoCouponType_NonAttivo", typeof(EnumResources))]
        NonAttivo = 1,
        [LocalizedDescription("StatoCouponType_Riscosso", typeof(EnumResources))]
        Riscosso = 2,
        [LocalizedDescription("StatoCouponType_Annullato", typeof(EnumResources))]
        Annullato = 3,
        [LocalizedDescription("StatoCouponType_Provvisorio", typeof(EnumResources))]
        Provvisorio = 4
    }
    /// <summary>
    /// Three values from 0; Attivo is the default.
    /// </summary>
    public enum StatoFattorinoType
    {
                [LocalizedDescription("StatoFattorinoType_Attivo", typeof(EnumResources))]
        Attivo = 0,
        [LocalizedDescription("StatoFattorinoType_NonAttivo", typeof(EnumResources))]
        NonAttivo = 1,
        [LocalizedDescription("StatoFattorinoType_Indisponibile", typeof(EnumResources))]
        Indisponibile = 2,
    }
    /// <summary>
    /// Nessuno is 0 and the default.
    /// </summary>
    public enum StatoOrdineType
    {
                Nessuno = 0,
        Aperto = 1, //Aperto
        Saldato = 2, //Saldato
        Chiuso = 3, //Chiuso
    }
    /// <summary>
    /// Three values from 0; DaSincronizzare is the default.
    /// </summary>
    public enum StatoSincronizzazioneType
    {
                DaSincronizzare = 0,
        InSincronizzazione = 1,
        Sincronizzato = 2,
    }
    /// <summary>
    /// Five values from 0; Bozza is the default.
    /// </summary>
    public enum StatusDocumentoType
    {
                [LocalizedDescription("StatusDocumentoType_Bozza", typeof(EnumResources))]
        Bozza = 0,
        [LocalizedDescription("StatusDocumentoType_Confermato", typeof(EnumResources))]
        Confermato = 1,
        [LocalizedDescription("StatusDocumentoType_Validato", typeof(EnumResources))]
        Validato = 2,
        [LocalizedDescription("StatusDocumentoType_DocumentoCollegato", typeof(EnumResources))]
        DocumentoCollegato = 3,
        [LocalizedDescription("StatusDocumentoType_OrdineChiuso", typeof(EnumResources))]
        OrdineChiuso = 4,
    }
    /// <summary>
    /// Five values from 0; Vuoto is the default.
    /// </summary>
    public enum StatusOperativoFattorinoType
    {
                [LocalizedDescription("StatusOperativoFattorinoType_Vuoto", typeof(EnumResources))]
        Vuoto = 0,
        [LocalizedDescription("StatusOperativoFattorinoType_FuoriServizio", typeof(EnumResources))]
        FuoriServizio = 1,
        [LocalizedDescription("StatusOperativoFattorinoType_InServizio", typeof(EnumResources))]
        InServizio = 2,
        [LocalizedDescription("StatusOperativoFattorinoType_InConsegna", typeof(EnumResources))]
        InConsegna = 3,
        [LocalizedDescription("StatusOperativoFattorinoType_InRientro", typeof(EnumResources))]
        InRientro = 4,
    }
    /// <summary>
    /// Four values from 0; RipristinaNegozio is the default.
    /// </summary>
    public enum TabOpzioniTipoEsportazioneType
    {
                RipristinaNegozio = 0,
        ClonaNegozio = 1,
        ClonaPostazione = 2,
        ClonaUtente = 3
    }
    /// <summary>
    /// Two values from 0; Telefono is the default.
    /// </summary>
    public enum TelefonoType
    {
                [LocalizedDescription("TelefonoType_Telefono", typeof(EnumResources))]
        Telefono = 0,
        [LocalizedDescription("TelefonoType_Telefono2", typeof(EnumResources))]
        Telefono2 = 1,
    }
    /// <summary>
    /// Fifteen contiguous values from 1 to 15, so the zero default names no member.
    /// </summary>
    public enum TemplateDocumentoType
    {
                [LocalizedDescription("TemplateDocumentoType_DocumentoTrasportoAttivo", typeof(EnumResources))]
        DocumentoTrasportoAttivo = 1,
        [LocalizedDescription("TemplateDocumentoType_FatturaAttiva", typeof(EnumResources))]
        FatturaAttiva = 2,
        [LocalizedDescription("TemplateDocumentoType_MovimentoMagazzino", typeof(EnumResources))]
        MovimentoMagazzino = 3,
        [LocalizedDescription("TemplateDocumentoType_OrdineCliente", typeof(EnumResources))]
        OrdineCliente = 4, //usato
        [LocalizedDescription("TemplateDocumentoType_OrdineFornitore", typeof(EnumResources))]
        OrdineFornitore = 5, //usato
        [LocalizedDescription("TemplateDocumentoType_PreventivoAttivo", typeof(EnumResources))]
        PreventivoAttivo = 6,
        [LocalizedDescription("TemplateDocumentoType_Scontrino", typeof(EnumResources))]
        Scontrino = 7, //usato
        [LocalizedDescription("TemplateDocumentoType_Ricevuta", typeof(EnumResources))]
        Ricevuta = 8, //usato
        [LocalizedDescription("TemplateDocumentoType_DaConfigurare", typeof(EnumResources))]
        DaConfigurare = 9,
        [LocalizedDescription("TemplateDocumentoType_FatturaPassiva", typeof(EnumResources))]
        FatturaPassiva = 10,
        [LocalizedDescription("TemplateDocumentoType_DocumentoTrasportoPassivo", typeof(EnumResources))]
        DocumentoTrasportoPassivo = 11,
        [LocalizedDescription("TemplateDocumentoType_Preconto", typeof(EnumResources))]
        Preconto = 12, //usato
        [LocalizedDescription("TemplateDocumentoType_ScontrinoNonFiscale", typeof(EnumResources))]
        ScontrinoNonFiscale = 13, //usato
        [LocalizedDescription("TemplateDocumentoType_SospesoCliente", typeof(EnumResources))]
        SospesoCliente = 14, //usato
        [LocalizedDescription("TemplateDocumentoType_PreventivoPassivo", typeof(EnumResources))]
        PreventivoPassivo = 15,
    }
    /// <summary>
    /// Two values from 0; SuSingolaTransazione is the default.
    /// </summary>
    public enum TipoCalcoloCouponType
    {
                [LocalizedDescription("TipoCalcoloCouponType_SuSingolaTransazione", typeof(EnumResources))]
        SuSingolaTransazione = 0,
        [LocalizedDescription("TipoCalcoloCouponType_SuPiuTransazioni", typeof(EnumResources))]
        SuPiuTransazioni = 1
    }
    /// <summary>
    /// Two values from 0; Dimensione is the default.
    /// </summary>
    public enum TipoCaratteristicaMagazzinoType
    {
                [LocalizedDescription("TipoCaratteristicaMagazzinoType_Dimensione", typeof(EnumResources))]
        Dimensione = 0,
        [LocalizedDescription("TipoCaratteristicaMagazzinoType_Velocita", typeof(EnumResources))]
        Velocita = 1,
    }
    /// <summary>
    /// Two values from 0; Statistica is the default.
    /// </summary>
    public enum TipoCategoriaStatisticaType
    {
                [LocalizedDescription("TipoCategoriaStatisticaType_Statistica", typeof(EnumResources))]
        Statistica = 0,
        [LocalizedDescription("TipoCategoriaStatisticaType_Report", typeof(EnumResources))]
        Report = 1,
    }
    /// <summary>
    /// Parziale is 1 and Definitiva 2 here, but 1 and 0 in TipoTransazioneEmissioneCouponType.
    /// </summary>
    public enum TipoChiusuraType
    {
                Parziale = 1,
        Definitiva = 2,
    }
    /// <summary>
    /// Tutti is 0 and the default.
    /// </summary>
    public enum TipoClienteCouponType
    {
                [LocalizedDescription("TipoClienteCouponType_Tutti", typeof(EnumResources))]
        Tutti = 0,
        [LocalizedDescription("TipoClienteCouponType_Fidelizzati", typeof(EnumResources))]
        Fidelizzati = 1,
    }
    /// <summary>
    /// Three values from 0. The key "Normale" is shared with GrigliaTabType.
    /// </summary>
    public enum TipoComandaType
    {
                [LocalizedDescription("Normale", typeof(EnumResources))]
        Normale = 0, //Ristorazione a tavolo
        [LocalizedDescription("Asporto", typeof(EnumResources))]
        Asporto = 1,
        [LocalizedDescription("NoTavolo", typeof(EnumResources))]
        NoTavolo = 2 //Ristorazione veloce senza tavolo
    }
    /// <summary>
    /// Three values from 0; RitiroCliente is the default.
    /// </summary>
    public enum TipoConsegnaType
    {
                [LocalizedDescription("RitiroCliente", typeof(EnumResources))]
        RitiroCliente = 0, //Ritiro cliente
        [LocalizedDescription("Domicilio", typeof(EnumResources))]
        Domicilio = 1, //Domicilio
        [LocalizedDescription("Banco", typeof(EnumResources))]
        Banco = 2 //Banco
    }
    /// <summary>
    /// Nessuno has no attribute, and the other keys use a prefix that differs from the type name.
    /// </summary>
    public enum TipoCouponErogatoType
    {
                Nessuno = 0,
        [LocalizedDescription("TipologiaCouponErogatoType_Pietanza", typeof(EnumResources))]
        Pietanza = 1, //Pietanza
        [LocalizedDescription("TipologiaCouponErogatoType_Categoria", typeof(EnumResources))]
        Categoria = 2 //Categoria
    }
    /// <summary>
    /// Seven contiguous values from 0, with CouponSpesa as the default.
    /// </summary>
    public enum TipoCouponType
    {
                [LocalizedDescription("TipoCouponType_CouponSpesa", typeof(EnumResources))]
        CouponSpesa = 0,
        [LocalizedDescription("TipoCouponType_CouponRegistrazione", typeof(EnumResources))]
        CouponRegistrazione = 1,
        [LocalizedDescription("TipoCouponType_CouponPortaUnAmico", typeof(EnumResources))]
        CouponPortaUnAmico = 2,
        [LocalizedDescription("TipoCouponType_CouponAutomazione", typeof(EnumResources))]
        CouponAutomazione = 3,
        [LocalizedDescription("TipoCouponType_CouponManuale", typeof(EnumResources))]
        CouponManuale = 4,
        [LocalizedDescription("TipoCouponType_CouponFidelity", typeof(EnumResources))]
        CouponFidelity = 5,
        [LocalizedDescription("TipoCouponType_CouponGiftCard", typeof(EnumResources))]
        CouponGiftCard = 6
    }
    /// <summary>
    /// Six values from 0; Nessuno is the default.
    /// </summary>
    public enum TipoImpostaType
    {
                [LocalizedDescription("TipoImpostaType_Nessuno", typeof(EnumResources))]
        Nessuno = 0,
        [LocalizedDescription("TipoImpostaType_Imponibile", typeof(EnumResources))]
        Imponibile = 1,
        [LocalizedDescription("TipoImpostaType_NonImponibile", typeof(EnumResources))]
        NonImponibile = 2,
        [LocalizedDescription("TipoImpostaType_Esente", typeof(EnumResources))]
        Esente = 3,
        [LocalizedDescription("TipoImpostaType_NonSoggetto", typeof(EnumResources))]
        NonSoggetto = 4,
        [LocalizedDescription("TipoImpostaType_SplitPayment", typeof(EnumResources))]
        SplitPayment = 5,
    }
    /// <summary>
    /// Three values from 0; Emissione is the default.
    /// </summary>
    public enum TipoMagazzinoCouponType
    {
                Emissione = 0,
        Riscossione = 1,
        Entrambi = 2,
    }
    /// <summary>
    /// Same four members and numbers as TipoNotificaCouponType, but a separate type.
    /// </summary>
    public enum TipoNotificaAutomazioneType
    {
                Nessuno = 0,
        Email = 1,
        Sms = 2,
        App = 3,
    }
    /// <summary>
    /// Four values from Nessuno at 0 to App at 3.
    /// </summary>
    public enum TipoNotificaCouponType
    {
                Nessuno = 0,
        Email = 1,
        Sms = 2,
        App = 3,
    }
    /// <summary>
    /// Four values from 0; NessunPremio is the default.
    /// </summary>
    public enum TipoPremioPietanzaType
    {
                [LocalizedDescription("TipoPremioPietanzaType_NessunPremio", typeof(EnumResources))]
        NessunPremio = 0,
        [LocalizedDescription("TipoPremioPietanzaType_PremioInPrecentuale", typeof(EnumResources))]
        PremioInPrecentuale = 1,
        [LocalizedDescription("TipoPremioPietanzaType_PremioAValore", typeof(EnumResources))]
        PremioAValore = 2,
        [LocalizedDescription("TipoPremioPietanzaType_PremioAValoreLibero", typeof(EnumResources))]
        PremioAValoreLibero = 3
    }
    /// <summary>
    /// Four values from 0; ScontoPercentuale is the default.
    /// </summary>
    public enum TipoScontoCouponType
    {
                [LocalizedDescription("TipoScontoCouponType_ScontoPercentuale", typeof(EnumResources))]
        ScontoPercentuale = 0,
        [LocalizedDescription("TipoScontoCouponType_ScontoAValore", typeof(EnumResources))]
        ScontoAValore = 1,
        [LocalizedDescription("TipoScontoCouponType_ScontoAValorePercentualeSuImportoTransatoEmesso", typeof(EnumResources))]
        ScontoAValorePercentualeSuImportoTransatoEmesso = 2,
        [LocalizedDescription("TipoScontoCouponType_ScontoPromozionaleInRiga", typeof(EnumResources))]
        ScontoPromozionaleInRiga = 3,
    }
    /// <summary>
    /// Three values from 0; NessunoSconto is the default.
    /// </summary>
    public enum TipoScontoFidelityType
    {
                [LocalizedDescription("TipoScontoFidelityType_NessunoSconto", typeof(EnumResources))]
        NessunoSconto = 0,
        [LocalizedDescription("TipoScontoFidelityType_ScontoPercentuale", typeof(EnumResources))]
        ScontoPercentuale = 1,
        [LocalizedDescription("TipoScontoFidelityType_ScontoAValore", typeof(EnumResources))]
        ScontoAValore = 2
    }
    /// <summary>
    /// Nessuno has no attribute, so GetAllEnum keys it by name, while the other members can take a
    /// description.
    /// </summary>
    public enum TipoScontoSuCouponErogatoType
    {
                Nessuno = 0,
        [LocalizedDescription("TipoScontoSuCouponErogatoType_InPercentuale", typeof(EnumResources))]
        InPercentuale = 1,
        [LocalizedDescription("TipoScontoSuCouponErogatoType_PrezzoFisso", typeof(EnumResources))]
        PrezzoFisso = 2,
        [LocalizedDescription("TipoScontoSuCouponErogatoType_AValore", typeof(EnumResources))]
        AValore = 3,
    }
    /// <summary>
    /// Definitiva is 0 here but 2 in TipoChiusuraType, which has no Log member.
    /// </summary>
    public enum TipoTransazioneEmissioneCouponType
    {
                Definitiva = 0,
        Parziale = 1,
        Log = 2
    }
    /// <summary>
    /// Three values from Nessuno at 0.
    /// </summary>
    public enum TipologiaChiusuraType
    {
                Nessuno = 0,
        Corrispettivi = 1,
        Incassi = 2,
    }
    /// <summary>
    /// Anagrafica and Documento match TipologiaEntitaType at 1 and 2, but the third value names a
    /// different member.
    /// </summary>
    public enum TipologiaEntitaChangeTrackingType
    {
                Anagrafica = 1,
        Documento = 2,
        DocumentoDettaglio = 3,
    }
    /// <summary>
    /// Four values from 1; 0 names no member.
    /// </summary>
    public enum TipologiaEntitaType
    {
                Anagrafica = 1,
        Documento = 2,
        OpzioniDue = 3,
        Opzione = 4,
    }
    /// <summary>
    /// Two values from 0; Normale is the default.
    /// </summary>
    public enum TipologiaListinoType
    {
                [LocalizedDescription("TipologiaListinoType_Normale", typeof(EnumResources))]
        Normale = 0,
        [LocalizedDescription("TipologiaListinoType_PrezziMassimi", typeof(EnumResources))]
        PrezziMassimi = 1,
    }
    /// <summary>
    /// Two values from 0; AlPortatore is the default.
    /// </summary>
    public enum TrasferimentoCouponType
    {
                [LocalizedDescription("TrasferimentoCouponType_AlPortatore", typeof(EnumResources))]
        AlPortatore = 0, //Al Portatore
        [LocalizedDescription("TrasferimentoCouponType_Nominativo", typeof(EnumResources))]
        Nominativo = 1, //Nominativo
    }
    /// <summary>
    /// Seven values from 0. Turno1 is 0, so each member number is one less than the digit in its
    /// name.
    /// </summary>
    public enum TurnoCategoriaType
    {
                [LocalizedDescription("TurnoCategoriaType_Turno1", typeof(EnumResources))]
        Turno1 = 0,
        [LocalizedDescription("TurnoCategoriaType_Turno2", typeof(EnumResources))]
        Turno2 = 1,
        [LocalizedDescription("TurnoCategoriaType_Turno3", typeof(EnumResources))]
        Turno3 = 2,
        [LocalizedDescription("TurnoCategoriaType_Turno4", typeof(EnumResources))]
        Turno4 = 3,
        [LocalizedDescription("TurnoCategoriaType_Turno5", typeof(EnumResources))]
        Turno5 = 4,
        [LocalizedDescription("TurnoCategoriaType_Turno6", typeof(EnumResources))]
        Turno6 = 5,
        [LocalizedDescription("TurnoCategoriaType_TurnoVeloce", typeof(EnumResources))]
        TurnoVeloce = 6,
    }
    /// <summary>
    /// Three values from 0; Mattino is the default.
    /// </summary>
    public enum TurnoType
    {
                Mattino = 0,
        Pomeriggio = 1,
        Turno = 2,
    }
    /// <summary>
    /// Two values from 1; 0 names no member.
    /// </summary>
    public enum VariazioneType
    {
                Aggiunta = 1, //Aggiunta
        Diminuzione = 2, //Diminuzione

    }
    /// <summary>
    /// Two values from 0; Normale is the default.
    /// </summary>
    public enum VisibilitaEntitaType
    {
                [LocalizedDescription("VisibilitaEntitaType_Normale", typeof(EnumResources))]
        Normale = 0, //Normale
        [LocalizedDescription("VisibilitaEntitaType_Singolarita", typeof(EnumResources))]
        Singolarita = 1, //Singolarità
    }
    /// <summary>
    /// A single member at 1, so the zero default names no member.
    /// </summary>
    public enum WidgetType
    {
                [LocalizedDescription("Widget", typeof(EnumResources))]
        Widget = 1
    }
    /// <summary>
    /// Three values from 1; 0 names no member.
    /// </summary>
    public enum WidgetsType
    {
                Retail = 1,
        Ristorazione = 2,
        RetailConFidelity = 3
    }
    /// <summary>
    /// Four values from 0; the default 0 is NienteTest.
    /// </summary>
    public enum ZefiroTestModeType
    {
                NienteTest = 0, //Settato per non testare.
        RandomInsUpdDel = 1, //Classico stile inserimento e modifica a seconda della presenza nel db.
        DeleteBackgroud = 2,
        DELETE100IdCloudNull = 3
    }
        #endregion
    }
}
