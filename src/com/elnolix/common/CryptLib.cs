/*
 * Encrypts strings with AES (Rijndael with a 256-bit key and 128-bit block, CBC mode, PKCS7
 * padding) using the key and IV set in the constructor, and returns the ciphertext as Base64.
 */
using System;
using System.Security.Cryptography;
using System.Text;
namespace com.elnolix.common
{
	public class CryptLib
	{
		readonly RijndaelManaged _cipher;

        public CryptLib()
		{
            string key = "YOUR_32_CHAR_ENCRYPTION_KEY_HERE";
            string iv = "YOUR_16_CHAR_IV_";
            _cipher = new RijndaelManaged();
            _cipher.Mode = CipherMode.CBC;
            _cipher.Padding = PaddingMode.PKCS7;
            // The IV must encode to 16 UTF-8 bytes to match the 128-bit block, or the assignment
            // throws; the key's byte length, not this KeySize line, sets the final key size.
            _cipher.KeySize = 0x100;
            _cipher.BlockSize = 0x80;
            _cipher.Key = Encoding.UTF8.GetBytes(key);
            _cipher.IV = Encoding.UTF8.GetBytes(iv);
        }
		public string Encrypt(string content) 
		{
			byte[] txtByteData = Encoding.UTF8.GetBytes(content);
            ICryptoTransform transform = _cipher.CreateEncryptor();
            // Padding always fills whole 16-byte blocks, so 5 input bytes give 16 cipher bytes,
            // which Base64 turns into 24 characters.
            byte[] cipherData = transform.TransformFinalBlock(txtByteData, 0, txtByteData.Length);
			return Convert.ToBase64String(cipherData);
		}
	}
}
