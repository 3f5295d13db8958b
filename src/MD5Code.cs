using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Reversible encoding of the saved records: the text's bytes are xored with an MD5 digest and kept
/// as Base64, so what is stored is not the plain number.
/// </summary>
public class MD5Code {
	static byte[] key = MD5.HashData(Encoding.UTF8.GetBytes("MD5Code"));
	
	public static string Encode(string text){
		return Convert.ToBase64String(Xor(Encoding.UTF8.GetBytes(text)));
	}
	
	public static string Decode(string text){
		return Encoding.UTF8.GetString(Xor(Convert.FromBase64String(text)));
	}
	
	static byte[] Xor(byte[] data){
		for(int i = 0;i < data.Length;i++){
			data[i] ^= key[i % key.Length];
		}
		return data;
	}
}
