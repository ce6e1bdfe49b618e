// Stands in for the product's update service: answers IUpdateProviderService from a data file.
using System;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.ServiceModel;
using System.Xml.Linq;
using Polenter.Cytenia.Updating;

namespace UpdateServer
{
    /// <summary>
    /// Answers a product request from the data file: the latest version and its download addresses
    /// when the data names a newer version than the requested one, otherwise the requested version
    /// without addresses. A product the data file doesn't name gets no answer (null).
    /// The file is read on every request, so edits apply without a restart.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class UpdateProviderService : IUpdateProviderService
    {
        private readonly string dataFile;

        public UpdateProviderService(string dataFile)
        {
            this.dataFile = dataFile;
        }

        public UpdateResponse GetUpdateInfo(ProductRequest product)
        {
            XElement entry = XDocument.Load(dataFile).Root.Elements("product")
                .FirstOrDefault(e => string.Equals((string)e.Attribute("title"), product.Title, StringComparison.OrdinalIgnoreCase));
            if (entry == null)
                return null;

            Version latest = new Version((string)entry.Attribute("version"));
            Version requested = new Version(product.Version);
            UpdateResponse response = new UpdateResponse();
            if (latest > requested)
            {
                response.Version = latest.ToString();
                response.UpdateUrl = (string)entry.Attribute("updateUrl");
                response.UpdateExecutableUrl = (string)entry.Attribute("executableUrl");
            }
            else
            {
                response.Version = requested.ToString();
            }
            Console.WriteLine("{0:u} {1} {2} ({3}, {4}) -> {5}", DateTime.UtcNow, product.Title, product.Version,
                product.Culture, product.OperatingSystem, response.UpdateUrl == null ? "no update" : response.Version);
            return response;
        }

        public IAsyncResult BeginGetUpdateInfo(ProductRequest product, AsyncCallback callback, object asyncState)
        {
            Func<ProductRequest, UpdateResponse> call = GetUpdateInfo;
            return call.BeginInvoke(product, callback, asyncState);
        }

        public UpdateResponse EndGetUpdateInfo(IAsyncResult result)
        {
            return ((Func<ProductRequest, UpdateResponse>)((AsyncResult)result).AsyncDelegate).EndInvoke(result);
        }
    }
}
