/*
 * Decides whether the product counts as activated, and records a new activation from a key file. A
 * key file is read whole and passed to LicenseGuard. It is accepted only when the FeatureSwitch
 * from LicenseGuard.GetInstance then reports FeatureFlag.ExpirationDate. Acceptance writes the
 * guard's key bytes to an app-data file, then sets and saves the full-version option. Activation
 * later requires both that saved option and a stored license file that passes the same guard
 * check. Trial day counts also come from that FeatureSwitch, and the small static helpers each
 * wrap one cast and call.
 */
using App.Cryptography;
using App.Licensing.Products;
using be;
using o;
using Polenter.Cytenia.Storage;
using Licensing4;
using LicenseInformation;
using Bootstrap2;
using ServiceLocation;
using System.IO;
using System.Collections.Generic;
using Polenter.Cytenia.Licensing;
using System;

namespace Licensing
{
  /// <summary>
  /// LicenseManager.Validate in the static constructor uses this attribute to pick
  /// CipherLicenseProvider for granting the license.
  /// </summary>
  [global::System.ComponentModel.LicenseProviderAttribute(typeof(global::Licensing6.CipherLicenseProvider))]
  internal class ProductLicenseProvider : global::Licensing3.LicenseBase
  {
    private const String LicenseKeyName = "edikey";
    protected override Boolean CheckActivated()
    {
      // Both conditions must hold: the full-version system option and a stored license accepted by
      // LoadStoredLicense; either alone yields false.
      if (!HasFullVersion(((global::Polenter.Cytenia.Options.OptionsStorage)GetOptionsStorage()).System))
      {
        return false;
      }
      return IsActivated2();
    }
    protected override Boolean IsActivationKeyValid(String path)
    {
      FileStream stream;
      Byte[] keyBytes;
      Byte[] data;
      // FileMode.Open throws when no file exists at path, so a missing key file surfaces as an
      // exception rather than a false result.
      stream = new FileStream(path,FileMode.Open);
      try
      {
        // The buffer is sized to the stream length so the whole key file goes to LicenseGuard in
        // one call.
        data = new Byte[GetStreamLength(stream)];
        ReadStreamBytes(stream,data,0,data.Length);
        ClearBuffer(data);
      }
      finally
      {
        if (stream != null)
        {
          DisposeStream(stream);
        }
      }
      // The guard's status after it receives the file bytes decides validity; any status other
      // than ExpirationDate rejects the key without writing data or changing options.
      if (GetKeyStatus(GetStoredKey()) != FeatureFlag.ExpirationDate)
      {
        return false;
      }
      keyBytes = (Byte[])GetStoredData();
      // If writing the key bytes throws, the full-version flag below is never set or saved.
      SaveLicenseData(ResourceDecryptor.hzf(760),keyBytes);
      SetFullVersionFlag(GetSystemOptions(GetOptionsStorage()),true);
      SaveOptions(GetSystemOptions(GetOptionsStorage()));
      return true;
    }
    private static Boolean LoadStoredLicense()
    {
      Byte[] data;
      data = (Byte[])ReadLicenseData(ResourceDecryptor.hzf(764));
      // A missing or empty stored file means not activated, so the guard is consulted only when
      // bytes exist.
      if (data == null)
      {
        return false;
      }
      if (data.Length == 0)
      {
        return false;
      }
      ClearBuffer(data);
      return GetKeyStatus(GetStoredKey()) == FeatureFlag.ExpirationDate;
    }
    public override Int32 GetDaysRemaining()
    {
      Int32 trialDays;
      Int32 usedDays;
      trialDays = GetBaseTrialDays(this);
      usedDays = GetUsedDays(GetStoredKey());
      // GetBaseTrialDays calls the overridable GetTrialPeriod, which dispatches to this class's
      // override; with 30 trial days and 10 used this returns 30 - 10 + 1 = 21, and it returns 1
      // when used days equal the trial length.
      return trialDays - usedDays + 1;
    }
    public override Int32 GetTrialPeriod()
    {
      return GetInstallDays(GetStoredKey());
    }
    public override void AddProductInformation(ProductInformationCollection products)
    {
      // Product entries are added only for an activated license; otherwise the collection is left
      // unchanged.
      if (!IsActivated())
      {
        return;
      }
      products.AddRange((IEnumerable<ProductInformation>)GetProductInformation2());
    }
    static ProductLicenseProvider()
    {
      // Runs once before the type is first used; LicenseManager.Validate throws LicenseException
      // when no valid license can be granted, so the type is unusable without one.
      ValidateLicenseType(typeof(ProductLicenseProvider));
    }
    public ProductLicenseProvider()
    {
      InitializeLicensing();
    }
    internal static Object GetOptionsStorage()
    {
      return GlobalServices.GetOptionsStorage();
    }
    internal static Boolean HasFullVersion(Object options)
    {
      return ((global::Polenter.Cytenia.Options.System.SystemOptions)options).IsFullVersionEnabled;
    }
    internal static Boolean IsActivated2()
    {
      return LoadStoredLicense();
    }
    internal static Int64 GetStreamLength(Object stream)
    {
      return ((global::System.IO.Stream)stream).Length;
    }
    internal static Int32 ReadStreamBytes(Object stream, Object buffer, Int32 offset, Int32 count)
    {
      return ((global::System.IO.Stream)stream).Read((Byte[])buffer,offset,count);
    }
    internal static void ClearBuffer(Object data)
    {
      // Feeds the bytes to LicenseGuard.ActivateKeyData; both key checks depend on this call
      // coming before GetKeyStatus.
      LicenseGuard.ActivateKeyData((Byte[])data);
    }
    internal static void DisposeStream(Object stream)
    {
      ((global::System.IDisposable)stream).Dispose();
    }
    internal static Object GetStoredKey()
    {
      return LicenseGuard.GetInstance();
    }
    internal static FeatureFlag GetKeyStatus(Object key)
    {
      return ((FeatureSwitch)key).jsq();
    }
    internal static Object GetStoredData()
    {
      return LicenseGuard.GetKeyBytes();
    }
    /// <summary>
    /// These helpers cast their Object arguments, so a value of any other type throws
    /// InvalidCastException.
    /// </summary>
    internal static void SaveLicenseData(Object fileName, Object data)
    {
      AppDataFileHelper.WriteFile((String)fileName,(Byte[])data);
    }
    internal static Object GetSystemOptions(Object storage)
    {
      return ((global::Polenter.Cytenia.Options.OptionsStorage)storage).System;
    }
    internal static void SetFullVersionFlag(Object options, Boolean enabled)
    {
      ((global::Polenter.Cytenia.Options.System.SystemOptions)options).IsFullVersionEnabled = enabled;
    }
    internal static void SaveOptions(Object options)
    {
      ((global::Polenter.Cytenia.Options.GenericOptions)options).Save();
    }
    internal static Object ReadLicenseData(Object fileName)
    {
      return AppDataFileHelper.ReadFile((String)fileName);
    }
    internal static Int32 GetBaseTrialDays(Object license)
    {
      return ((global::Licensing3.LicenseBase)license).GetTrialPeriod();
    }
    internal static Int32 GetUsedDays(Object key)
    {
      return ((FeatureSwitch)key).jtk();
    }
    internal static Int32 GetInstallDays(Object key)
    {
      return ((FeatureSwitch)key).jti();
    }
    internal static Object GetProductInformation2()
    {
      return LicenseInfoBuilder.BuildProductInformation();
    }
    internal static void InitializeLicensing()
    {
      LicenseChecker.SLV0fFIsptsZtjvFft17();
    }
    internal static global::System.Type ResolveType2(RuntimeTypeHandle handle)
    {
      return global::System.Type.GetTypeFromHandle(handle);
    }
    internal static void ValidateLicenseType(global::System.Type type)
    {
      global::System.ComponentModel.LicenseManager.Validate(type);
    }
  }
}
