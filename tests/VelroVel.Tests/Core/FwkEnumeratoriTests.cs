/*
 * Checks the static helpers of FwkEnumeratori on two enums: case-insensitive parsing, the
 * localized description of a value with the member name as fallback, and the list of member names.
 * It also checks that GetAllEnum, looked up by enum name, gives pairs of description and value.
 */
using System;
using System.Linq;
using VelroVel.Cloud.Core;
using Xunit;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Tests.Core
{
    public class FwkEnumeratoriTests
    {
        [Fact]
        public void ParseEnum_ReadsNameInAnyCase_RejectsUnknownName()
        {
            Assert.Equal(AllegatoType.LinkVideo, ParseEnum<AllegatoType>("linkvideo"));
            Assert.Throws<ArgumentException>(() => ParseEnum<AllegatoType>("Fattura"));
        }

        [Fact]
        public void GetNameFromValue_GivesLocalizedDescription_ElseName_NullForNull()
        {
            Assert.Equal("Allegato type fattura elettronica", GetNameFromValue<AllegatoType>(3));
            // Member 1 of ArrivataChiusuraType gives its plain name, Si, where AllegatoType gives
            // a description.
            Assert.Equal("Si", GetNameFromValue<ArrivataChiusuraType>(1));
            Assert.Null(GetNameFromValue<AllegatoType>(null));
        }

        [Fact]
        public void GetNameFromValue_UndefinedValue_Throws()
        {
            // The value 99 matches no member, and the helper throws rather than returning null.
            Assert.Throws<InvalidOperationException>(() => GetNameFromValue<AllegatoType>(99));
        }

        [Fact]
        public void Stringify_ListsMemberNames()
        {
            Assert.Equal("No, Si", Stringify<ArrivataChiusuraType>());
        }

        [Fact]
        public void GetAllEnum_GivesDescriptionAndValueOfEachMember_EmptyForUnknownName()
        {
            var enumeratore = Assert.Single(new FwkEnumeratori().GetAllEnum(nameof(AllegatoType)));

            Assert.Equal(nameof(AllegatoType), enumeratore.Nome);
            Assert.Equal(
                new[] { "Allegato type file=0", "Allegato type link video=1", "Allegato type report=2", "Allegato type fattura elettronica=3" },
                enumeratore.Valori.Select(v => v.Chiave + "=" + v.Valore));
            // An unknown enum name yields an empty list, not an exception.
            Assert.Empty(new FwkEnumeratori().GetAllEnum("Inesistente"));
        }
    }
}
