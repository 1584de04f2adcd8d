/*
 * Encrypts and decrypts whole files with Rijndael, using a fixed key and IV built from UTF-16
 * strings. Each method streams one byte at a time between two files. A file written by EncryptFile
 * is read back by DecryptFile. Both methods return false on any exception and trace its message.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SerialKeyActivation.Encryption
{
	public class FileEncryptor
	{
		public bool EncryptFile(string inputFile, string outputFile, bool deleteUnencryptedTemporaryFileAfterCompletion)
		{
			CryptoStream csw = null;
			FileStream fsin = null;
			FileStream fsout = null;
			try
			{
				string password = @"KEY_HERE";
				UnicodeEncoding UE = new UnicodeEncoding();
				// UnicodeEncoding gives two bytes per character, so the key and IV lengths come
				// from the string lengths and must suit the sizes set below.
				byte[] key = UE.GetBytes(password);
				byte[] IV = UE.GetBytes(@"IV__HERE");

				fsout = new FileStream(outputFile, FileMode.Create);
				RijndaelManaged RMCrypto = new RijndaelManaged();
				RMCrypto.KeySize = 128;
				RMCrypto.BlockSize = 128;

				// Bytes written to this stream are encrypted and passed on to fsout; the final
				// padded block is written only when the stream is closed.
				csw = new CryptoStream(fsout, RMCrypto.CreateEncryptor(key, IV), CryptoStreamMode.Write);
				
				fsin = new FileStream(inputFile, FileMode.Open);

				int data;
				while ((data = fsin.ReadByte()) != -1)
				{
					csw.WriteByte((byte)data);
				}
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine("Encryption failed! Message: " + ex.Message);
				return false;
			}
			finally
			{
				// Closing csw before fsout flushes the final block into the still-open output
				// file; CryptoStream.Close also closes fsout.
				if (fsin != null) fsin.Close();
				if (csw != null) csw.Close();
				if (fsout != null) fsout.Close();
				try
				{
					// This runs in finally, so with the flag set the input is deleted after a
					// failed run as well as a successful one; delete errors are ignored.
					if (deleteUnencryptedTemporaryFileAfterCompletion)
						File.Delete(inputFile);
				}
				catch {}
			}
			
			return true;
		}

		public bool DecryptFile(string inputFile, string outputFile)
		{
			FileStream fsIn = null;
			FileStream fsOut = null;

			CryptoStream csr = null;

			try
			{
				string password = @"KEY_HERE";
				UnicodeEncoding UE = new UnicodeEncoding();
				byte[] key = UE.GetBytes(password);
				byte[] IV = UE.GetBytes(@"IV__HERE");

				fsIn = new FileStream(inputFile, FileMode.Open);
				RijndaelManaged RMCrypto = new RijndaelManaged();
				// Reading csr pulls encrypted bytes from fsIn and returns plain bytes; padding is
				// checked and removed when the end is reached, and a mismatch throws into the
				// catch below.
				csr = new CryptoStream(fsIn, RMCrypto.CreateDecryptor(key, IV), CryptoStreamMode.Read);
				
				// The output file is created before decryption starts, so a failure part-way
				// leaves it partly written while the method returns false.
				fsOut = new FileStream(outputFile, FileMode.Create);
				
				int data;
				while ((data = csr.ReadByte()) != -1)
				{
					fsOut.WriteByte((byte)data);
				}

			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine("Decryption failed! Message: " + ex.Message);
				return false;
			}
			finally
			{
				if (fsOut != null) fsOut.Close();
				if (csr != null) csr.Close();
				if (fsIn != null) fsIn.Close();
			}

			return true;
		}
	}
}
