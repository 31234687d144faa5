/*
 * Checks that Security.Decrypt recovers a value from Security.Encrypt, also after each '+' in the
 * cipher has turned into a space.
 */
using ServiceOrder;
using Xunit;

namespace Tests.Site
{
    /// <summary>The site's encryption of query-string values (Security), e.g. ViewCustomerContact's.</summary>
    public class SecurityTests
    {
        [Fact]
        public void ValuesComeBackFromTheQueryStringEvenWhenPlusBecameSpace()
        {
            string clear = "SO-42";
            string cipher = Security.Encrypt(clear);
            // The space case only proves something if this value's cipher contains a '+'.
            Assert.Contains("+", cipher);
            Assert.Equal(clear, Security.Decrypt(cipher));
            Assert.Equal(clear, Security.Decrypt(cipher.Replace("+", " ")));
        }
    }
}
