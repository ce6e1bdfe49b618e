/*
 * Checks that Reseller.Save appends each record to one shared stream, so that consecutive Load
 * calls read the records back in order and a ShopUrl that was never set stays null.
 */
using System.IO;
using Polenter.Cytenia.Data;
using Xunit;

namespace Polenter.Cytenia.Tests
{
    public class ResellerTests
    {
        [Fact]
        public void SavedResellersLoadBackOneAfterAnother()
        {
            var stream = new MemoryStream();
            new Reseller { Name = "Shop A", ShopUrl = "http://a.example/" }.Save(stream);
            new Reseller { Name = "Shop B" }.Save(stream);
            // Rewinds the stream so that the first Load starts at the first record.
            stream.Position = 0;

            Reseller first = Reseller.Load(stream);
            Reseller second = Reseller.Load(stream);

            Assert.Equal("Shop A|http://a.example/", first.Name + "|" + first.ShopUrl);
            Assert.Equal("Shop B", second.Name);
            Assert.Null(second.ShopUrl);
            // Position equal to Length shows that the two loads consumed exactly the bytes the two
            // saves wrote.
            Assert.Equal(stream.Length, stream.Position);
        }
    }
}
