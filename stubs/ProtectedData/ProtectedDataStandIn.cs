// Stand-in for Windows DPAPI (the System.Security.Cryptography.ProtectedData package), which works on Windows only.
// Built into Telvonex.Dalrofen.SecureConfig in place of the package when the build is not on Windows. It offers only what
// SecureConfigStore calls: Protect/Unprotect with DataProtectionScope.LocalMachine. Data is sealed with AES-GCM under
// one machine key that it creates once in a root-only file (/var/lib/promun-dpapi/machine.key, mode 0600); the
// optional entropy is bound in as associated data. A blob that does not open throws a CryptographicException.
using System.IO;

namespace System.Security.Cryptography;

internal enum DataProtectionScope
{
    LocalMachine = 1
}

internal static class ProtectedData
{
    private const string KeyDirectory = "/var/lib/promun-dpapi";
    private const int NonceSize = 12, TagSize = 16, KeySize = 32;
    private static readonly Lazy<byte[]> MachineKey = new(LoadOrCreateKey);

    public static byte[] Protect(byte[] userData, byte[]? optionalEntropy, DataProtectionScope scope)
    {
        ArgumentNullException.ThrowIfNull(userData);
        var blob = new byte[NonceSize + TagSize + userData.Length];
        var nonce = blob.AsSpan(0, NonceSize);
        RandomNumberGenerator.Fill(nonce);
        using var aes = new AesGcm(MachineKey.Value, TagSize);
        aes.Encrypt(nonce, userData, blob.AsSpan(NonceSize + TagSize), blob.AsSpan(NonceSize, TagSize), optionalEntropy);
        return blob;
    }

    public static byte[] Unprotect(byte[] encryptedData, byte[]? optionalEntropy, DataProtectionScope scope)
    {
        ArgumentNullException.ThrowIfNull(encryptedData);
        if (encryptedData.Length < NonceSize + TagSize)
            throw new CryptographicException("The data is not a protected blob.");
        var plain = new byte[encryptedData.Length - NonceSize - TagSize];
        using var aes = new AesGcm(MachineKey.Value, TagSize);
        aes.Decrypt(encryptedData.AsSpan(0, NonceSize), encryptedData.AsSpan(NonceSize + TagSize),
            encryptedData.AsSpan(NonceSize, TagSize), plain, optionalEntropy);
        return plain;
    }

    private static byte[] LoadOrCreateKey()
    {
        var path = Path.Combine(KeyDirectory, "machine.key");
        if (!File.Exists(path))
        {
            Directory.CreateDirectory(KeyDirectory, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
            try
            {
                using var file = new FileStream(path, new FileStreamOptions
                {
                    Mode = FileMode.CreateNew, Access = FileAccess.Write,
                    UnixCreateMode = UnixFileMode.UserRead | UnixFileMode.UserWrite
                });
                file.Write(RandomNumberGenerator.GetBytes(KeySize));
            }
            catch (IOException) when (File.Exists(path))
            {
                // Another process created it first: use that one.
            }
        }
        var key = File.ReadAllBytes(path);
        if (key.Length != KeySize)
            throw new CryptographicException($"The machine key at {path} is not {KeySize} bytes.");
        return key;
    }
}
