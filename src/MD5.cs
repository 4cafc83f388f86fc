using System.IO;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// MD5 digests as lower-case hex (passwords, file checks). A hash object made from
/// MD5CryptoServiceProvider is also kept under this name, since the global MD5 hides the one of
/// System.Security.Cryptography in files that import both.
/// </summary>
public class MD5
{
    private HashAlgorithm m_Algorithm;

    private MD5(HashAlgorithm algorithm)
    {
        m_Algorithm = algorithm;
    }

    public static implicit operator MD5(MD5CryptoServiceProvider provider)
    {
        return new MD5(provider);
    }

    public byte[] ComputeHash(Stream stream)
    {
        return m_Algorithm.ComputeHash(stream);
    }

    /// <summary>
    /// The digest of the string's UTF-8 bytes.
    /// </summary>
    public static string Encrypt(string text)
    {
        return Encrypt(Encoding.UTF8.GetBytes(text));
    }

    public static string Encrypt(byte[] data)
    {
        byte[] hash = System.Security.Cryptography.MD5.HashData(data);
        StringBuilder sb = new StringBuilder(hash.Length * 2);
        foreach (byte b in hash)
        {
            sb.Append(b.ToString("x2"));
        }
        return sb.ToString();
    }
}
