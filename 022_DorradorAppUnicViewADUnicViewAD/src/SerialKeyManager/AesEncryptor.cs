namespace  Dorrador.App.UnicView.AD.UnicViewAD.SerialKeyManager
{
  using System;
  using System.IO;
  using System.Security.Cryptography;

  /// <summary>
  /// Provides a service to create an AES encryptor.
  /// </summary>
  internal static class AesEncryptor
  {
    /// <summary>
    /// Encryption and decryption share this key and IV. Changing either makes every value already
    /// stored in the registry unreadable.
    /// </summary>
    private static readonly byte[] _key = new byte[32];
    private static readonly byte[] _iv = new byte[16];

    /// <summary>
    /// Encrypts a string with the AES encryption algorithm.
    /// </summary>
    /// <param name="plainText">The string to be encrypted.</param>
    /// <returns>An encrypted array of bytes.</returns>
    public static byte[] EncryptStringToBytes_Aes(string plainText)
    {
      // Empty text is rejected as well as null, and both raise ArgumentNullException.
      if(plainText == null || plainText.Length <= 0)
      {
        throw new ArgumentNullException("plainText");
      }
      byte[] encrypted;
      // Create an Aes object
      // with the specified key and IV.
      using(Aes aesAlg = Aes.Create())
      {
        aesAlg.Key = _key;
        aesAlg.IV = _iv;
        // Create an encryptor to perform the stream transform.
        ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);
        // Create the streams used for encryption.
        using(var msEncrypt = new MemoryStream())
        {
          // The writer and the crypto stream must be disposed before ToArray so the final padded
          // block is flushed. Reading the memory stream inside this using would return truncated
          // cipher text.
          using(var csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
          using(var swEncrypt = new StreamWriter(csEncrypt))
          {
            //Write all data to the stream.
            swEncrypt.Write(plainText);
          }
          // With the default padding, the output is a whole number of 16-byte blocks. For example,
          // the 4 bytes of "True" give 16 bytes.
          encrypted = msEncrypt.ToArray();
        }
      }
      // Return the encrypted bytes from the memory stream.
      return encrypted;
    }

    /// <summary>
    /// Decrypts an array of bytes that has been encrypted with AES encryption.
    /// </summary>
    /// <param name="cipherText">The array of bytes to be decrypted.</param>
    /// <returns>A decrypted string.</returns>
    public static string DecryptStringFromBytes_Aes(byte[] cipherText)
    {
      // An empty array is rejected as well as null, and both raise ArgumentNullException.
      if(cipherText == null || cipherText.Length == 0)
      {
        throw new ArgumentNullException("cipherText");
      }
      // Declare the string used to hold
      // the decrypted text.
      string plaintext = null;
      // Create an Aes object
      // with the specified key and IV.
      using(Aes aesAlg = Aes.Create())
      {
        aesAlg.Key = _key;
        aesAlg.IV = _iv;
        // Create a decrytor to perform the stream transform.
        ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);
        // Create the streams used for decryption.
        using(var msDecrypt = new MemoryStream(cipherText))
        {
          // Bytes that do not decrypt with this key throw out of the read to the caller.
          using(var csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
          using(var srDecrypt = new StreamReader(csDecrypt))
          {
            // Read the decrypted bytes from the decrypting stream
            // and place them in a string.
            plaintext = srDecrypt.ReadToEnd();
          }
        }
      }
      return plaintext;
    }
  }
}
