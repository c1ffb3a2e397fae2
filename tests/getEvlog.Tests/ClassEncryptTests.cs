/*
 * Checks that ClassEncrypt turns a password with non-ASCII letters into different text and back
 * with the same key. It also checks that decrypting throws for another key, for null and for text
 * it did not produce.
 */
using System;
using Xunit;

namespace getEvlog.Tests
{
    public class ClassEncryptTests
    {
        [Fact]
        public void RoundTripsAndRefusesTheWrongKeyNullAndMalformedText()
        {
            string secret = ClassEncrypt.EncryptString("pässwörd", "ge");

            Assert.NotEqual("pässwörd", secret);
            Assert.Equal("pässwörd", ClassEncrypt.DecryptString(secret, "ge"));
            Assert.ThrowsAny<Exception>(() => ClassEncrypt.DecryptString(secret, "other"));
            Assert.ThrowsAny<Exception>(() => ClassEncrypt.DecryptString(null, ""));
            Assert.ThrowsAny<Exception>(() => ClassEncrypt.DecryptString("not encrypted", ""));
        }
    }
}
