using System;
using System.CodeDom.Compiler;
using System.ServiceModel;
using System.Xml.Serialization;

#pragma warning disable

namespace Polenter.Cytenia.Updating
{
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[ServiceContract(ConfigurationName="Polenter.Cytenia.Updating.IUpdateProviderService")]
	public interface IUpdateProviderService
	{
		[OperationContract(Action="http://tempuri.org/IUpdateProviderService/GetUpdateInfo", ReplyAction="http://tempuri.org/IUpdateProviderService/GetUpdateInfoResponse")]
		UpdateResponse GetUpdateInfo(ProductRequest product);

		[OperationContract(AsyncPattern=true, Action="http://tempuri.org/IUpdateProviderService/GetUpdateInfo", ReplyAction="http://tempuri.org/IUpdateProviderService/GetUpdateInfoResponse")]
		IAsyncResult BeginGetUpdateInfo(ProductRequest product, AsyncCallback callback, object asyncState);

		UpdateResponse EndGetUpdateInfo(IAsyncResult result);
	}
}
