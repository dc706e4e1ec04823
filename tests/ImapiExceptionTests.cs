/*
 * Checks that every exception type deriving from ImapiException in the Imapi.Net assembly appears
 * in a fixed list, and that each one builds its message from a resource string and reports a fixed
 * HRESULT. The list's types are compared by name against the assembly's subclasses, so adding or
 * removing a type without updating the list fails the test. Each listed type is then created by
 * reflection, once with no arguments and once with a caller's message, and both instances are
 * checked.
 */
using System;
using System.Linq;
using System.Resources;
using Imapi.Net.Interop.Exceptions;
using Xunit;

namespace LiveAudioRecorder.Tests
{
    public class ImapiExceptionTests
    {
        [Fact]
        public void EachExceptionCarriesItsStandardMessageAndCode()
        {
            // Each entry pairs a type with the resource-key suffix of its message and with its
            // HRESULT, written as an unsigned hex literal.
            var expected = new[]
            {
                Tuple.Create(typeof(AudioTrackTooShortException), "IMAPI_E_TRACK_NOT_BIG_ENOUGH", 0x8004022D),
                Tuple.Create(typeof(CompressedStashException), "IMAPI_E_COMPRESSEDSTASH", 0x80040228),
                Tuple.Create(typeof(CorruptImageException), "IMAPI_E_INVALIDIMAGE", 0x8004021E),
                Tuple.Create(typeof(DeviceUnavailableException), "IMAPI_E_DEVICE_NOTACCESSIBLE", 0x80040212),
                Tuple.Create(typeof(DiscMasterNotOpenedException), "IMAPI_E_NOTOPENED", 0x8004020B),
                Tuple.Create(typeof(GenericUnexpectedUnexplainedException), "IMAPI_E_GENERIC", 0x8004020E),
                Tuple.Create(typeof(InitializeCloseException), "IMAPI_E_INITIALIZE_ENDWRITE", 0x80040216),
                Tuple.Create(typeof(InvalidDeviceTypeException), "IMAPI_E_DEVICE_INVALIDTYPE", 0x80040214),
                Tuple.Create(typeof(NoActiveFormatException), "IMAPI_E_NOACTIVEFORMAT", 0x8004021F),
                Tuple.Create(typeof(Imapi.Net.Interop.Exceptions.OutOfMemoryException), "E_OUTOFMEMORY", 0x8007000E),
                Tuple.Create(typeof(StorageNotCurrentException), "STG_E_NOTCURRENT", 0x80030101),
                Tuple.Create(typeof(StorageRevertedException), "STG_E_REVERTED", 0x80030102),
                Tuple.Create(typeof(WrongDiscException), "IMAPI_E_WRONGDISC", 0x80040223),
            };
            var assembly = typeof(ImapiException).Assembly;
            // Ordering both sides by name makes the comparison independent of declaration order,
            // and IsSubclassOf also finds indirect subclasses.
            Assert.Equal(expected.Select(e => e.Item1).OrderBy(t => t.Name),
                assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(ImapiException))).OrderBy(t => t.Name));

            var resources = new ResourceManager("Imapi.Net.Properties.Resources", assembly);
            foreach (var e in expected)
            {
                // Keys are "Error_Msg_" plus the suffix, for example Error_Msg_IMAPI_E_WRONGDISC,
                // and the suffix doubles as the failure message.
                string standard = resources.GetString("Error_Msg_" + e.Item2);
                Assert.False(string.IsNullOrEmpty(standard), e.Item2);
                var plain = (Exception)Activator.CreateInstance(e.Item1);
                var told = (Exception)Activator.CreateInstance(e.Item1, "Burning failed.");
                Assert.Equal(standard, plain.Message);
                // When a caller supplies a message, it comes first, then a newline, then the
                // standard text.
                Assert.Equal("Burning failed." + Environment.NewLine + standard, told.Message);
                // The literals exceed int.MaxValue, so unchecked reinterprets their bits as the
                // negative int that HResult holds.
                Assert.Equal(unchecked((int)e.Item3), plain.HResult);
                Assert.Equal(unchecked((int)e.Item3), told.HResult);
            }
        }
    }
}
