/*
 * Builds QR code textures with ZXing and turns underscore-separated product identifiers into
 * display names. It also reports failed web requests through the log and a toast. GeneQRCode
 * produces the raw pixels, and CreateQRCodeTexture and ShowQRCode copy them into a Texture2D of
 * the same size. getProductFullName reads a color from the second segment and an optional suffix
 * from the third. alertErrorToResponseCode chooses the error-message key from either the response
 * body or the HTTP status.
 */
using UnityEngine;
using UnityEngine.Networking;

namespace InterfaceClass.WebAPITools
{
    public static class WebAPITool
    {
        /// <summary>
        /// Returns a width×height pixel array from the ZXing writer, so callers must build their
        /// texture with the same dimensions or SetPixels32 gets an array of the wrong length.
        /// </summary>
        private static Color32[] GeneQRCode(string str, int width, int height)
        {
            var options = new ZXing.QrCode.QrCodeEncodingOptions
            {
                CharacterSet = StringDecryptor.dny("8lRGLTg="),
                Width = width,
                Height = height,
                Margin = 1
            };

            var writer = new ZXing.BarcodeWriter();
            writer.Format = ZXing.BarcodeFormat.QR_CODE;
            writer.Options = options;
            return writer.Write(str);
        }

        /// <summary>
        /// 根據字串和尺寸產生QR碼圖片
        /// </summary>
        /// <param name="str"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public static Texture2D CreateQRCodeTexture(string str, int width, int height)
        {
            // Width and height are passed both here and to GeneQRCode, which keeps the pixel count
            // equal to the texture size, and Apply uploads the pixels to the GPU.
            var encoded = new Texture2D(width, height);
            var color32 = GeneQRCode(str, width, height);
            encoded.SetPixels32(color32);
            encoded.Apply();
            return encoded;
        }

        /// <summary>
        /// 顯示 QRCode 圖檔
        /// </summary>
        /// <param name="QRInformation"></param>
        /// <param name="QRWidth"></param>
        /// <param name="QRHeight"></param>
        /// <returns></returns>
        public static Texture2D ShowQRCode(string QRInformation, int QRWidth, int QRHeight)
        {
            // Does the same steps as CreateQRCodeTexture, so both methods return equal textures
            // for equal input.
            var qrEncodedTex = new Texture2D(QRWidth, QRHeight);
            var qrEncodedImage = GeneQRCode(QRInformation, QRWidth, QRHeight);
            qrEncodedTex.SetPixels32(qrEncodedImage);
            qrEncodedTex.Apply();
            return qrEncodedTex;
        }

        /// <summary>
        /// 取得產品的全名
        /// </summary>
        /// <param name="productName"></param>
        /// <returns></returns>
        public static string getProductFullName(string productName)
        {
            string completeName = "";
            // For example, "A_B_C" splits into ["A","B","C"]. The first segment is ignored, "B"
            // selects the color and "C" the suffix, and any segments after the third are ignored.
            // A null productName throws here.
            string[] spliter = productName.Split(new char[] { '_' });

            // Input with no underscore yields a single segment, so it is logged and returns "".
            if (spliter.Length < 2)
            {
                Debug.LogError("Invalid product name: " + productName);
                return "";
            }

            string mastname = spliter[1];
            // Null marks a missing third segment, which takes the separate no-suffix branch below.
            string ext = spliter.Length < 3 ? null : spliter[2];

            if (mastname == StringDecryptor.dnx("Y00="))
            {
                completeName += "藍色 ";
            }
            else if (mastname == StringDecryptor.dnx("Y01IRA=="))
            {
                completeName += "紅色 ";
            }
            else if (mastname == StringDecryptor.dnx("Y0VN"))
            {
                completeName += "咖啡色 ";
            }
            else if (mastname == StringDecryptor.dnx("YkJN"))
            {
                completeName += "白色 ";
            }
            else if (mastname == StringDecryptor.dnx("Y1ZN"))
            {
                completeName += "灰色 ";
            }
            else if (mastname == StringDecryptor.dnx("fE0="))
            {
                completeName += "銀灰色 ";
            }
            else if (mastname == StringDecryptor.dnx("c00="))
            {
                completeName += "焦糖色 ";
            }
            else if (mastname == StringDecryptor.dnx("c1NN"))
            {
                completeName += StringDecryptor.dnx("");
            }
            else if (mastname == StringDecryptor.dnx("cU0="))
            {
                completeName += "白色 ";
            }
            else
            {
                return "";
            }

            // With no suffix, a fixed text is appended directly after the color prefix.
            if (ext == null)
            {
                return completeName + StringDecryptor.dnx("GOWFqOeJiOacrCk=");
            }

            // An unknown suffix adds nothing, so the result is just the color prefix with its
            // trailing space.
            if (ext == StringDecryptor.dnx("Zw=="))
            {
                completeName += "橡皮衣";
            }
            else if (ext == StringDecryptor.dnx("cQ=="))
            {
                completeName += "骷顱";
            }
            else if (ext == StringDecryptor.dnx("eQ=="))
            {
                completeName += StringDecryptor.dnx("GElPU+erryk=");
            }
            else if (ext == StringDecryptor.dnx("fQ=="))
            {
                completeName += "法師";
            }
            else if (ext == StringDecryptor.dnx("ZQ=="))
            {
                completeName += StringDecryptor.dnx("GOWFqOeJiOacrCk=");
            }

            return completeName;
        }

        public static string ParseProductName(string productName)
        {
            return getProductFullName(productName);
        }

        public static void alertErrorToResponseCode(UnityWebRequest req)
        {
            // On 400 the body is read as JSON, and its string code is parsed with long.Parse, so a
            // missing or non-numeric code throws instead of showing a toast.
            if (req.responseCode == 400)
            {
                Debug.LogError(string.Format("WebAPI發生錯誤. [Response]{0} [Status code]{1}", req.downloadHandler.text, req.responseCode));
                var responseBody = JsonUtility.FromJson<ResponseBodyWhenError>(req.downloadHandler.text);
                var errormessage = Helpers.GetErrorMessageAlt(long.Parse(responseBody.code));
                new ToastMessage(errormessage, true);
            }
            else
            {
                // For other statuses the HTTP status itself is the lookup key, so a 404 calls
                // GetErrorMessageAlt(404).
                Debug.LogError(string.Format("WebAPI發生錯誤. [Error]{0} [Status code]{1}", req.error, req.responseCode));
                var errormessage = Helpers.GetErrorMessageAlt(req.responseCode);
                new ToastMessage(errormessage, true);
            }
        }

        public static void HandleRequestError(UnityWebRequest req)
        {
            alertErrorToResponseCode(req);
        }
    }
}
