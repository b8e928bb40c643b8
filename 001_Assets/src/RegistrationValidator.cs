/*
 * Decodes the activation code from Base64 and checks it as an RSA PKCS#1 v1.5 signature, made with
 * SHA-256, over the UTF-8 bytes of the registration code. Any exception, such as malformed key XML
 * or bad Base64, gives false.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace ImageAdapt
{
    /// <summary>
    /// 激活码校验：激活码须为注册码在给定公钥（RSA XML 格式）下的有效签名
    /// </summary>
    public static class RegistrationValidator
    {
        public static bool Verify(string publicKey, string registrationCode, string activationCode)
        {
            try
            {
                using (RSA rsa = RSA.Create())
                {
                    rsa.FromXmlString(publicKey);
                    return rsa.VerifyData(Encoding.UTF8.GetBytes(registrationCode), Convert.FromBase64String(activationCode), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
