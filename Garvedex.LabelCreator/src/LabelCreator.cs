/*
 * Writes one QR code bitmap per label for a patient identifier into a LabelCreatorQRCodes folder
 * under the user's Personal folder. CheckDictionary empties or creates that folder. CreateQRCode
 * writes into it but never creates it, so if the folder is missing the file open fails and the
 * error message is returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;

namespace Garvedex.LabelCreator
{
    using QRCoder;
    using Garvedex.Environment;

    public class LabelCreator
    {
        public static string CreateQRCode(string patientId, int amount)
        {
            try
            {
                string storagePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\LabelCreatorQRCodes";
                int length = patientId.Count();
                List<char> charPersonalCharArray = patientId.ToList();
                // The last character must be a digit; otherwise Convert throws. An empty
                // identifier fails at the index, and either error goes to the catch.
                int sexCode = Convert.ToInt32(charPersonalCharArray[length - 1].ToString());
                int i = 0;
                string personalCharArray = string.Empty;

                // Copies every character but the last, so "12345" gives body "1234" and code 5.
                while (i < (charPersonalCharArray.Count - 1))
                {
                    personalCharArray += charPersonalCharArray[i];
                    i++;
                }

                int j = 1;

                // Counter j runs from 1 to amount; zero or a negative amount writes nothing and
                // returns success.
                while (j < (amount + 1))
                {
                    var fileName = patientId + "_" + j;
                    // For "12345", label 2 encodes "1234|5|2" and is saved as "12345_2.bmp",
                    // replaced if it already exists.
                    string content = personalCharArray + "|" + sexCode.ToString() + "|" + j.ToString();
                    QRCodeGenerator qrCreator = new QRCodeGenerator();
                    QRCode qrCode = new QRCode(qrCreator.CreateQrCode(content, QRCodeGenerator.ECCLevel.M));
                    Image QRImage = qrCode.GetGraphic(20);

                    MemoryStream memoryStream = new MemoryStream();
                    QRImage.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Bmp);

                    Directory.SetCurrentDirectory(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal));
                    FileStream fileStream = new FileStream(storagePath + "\\" + fileName + ".bmp", FileMode.Create);

                    memoryStream.WriteTo(fileStream);

                    fileStream.Close();
                    memoryStream.Close();
                    QRImage.Dispose();

                    j++;
                }

                // An empty string means success; the catch logs the exception and returns its
                // message instead.
                return string.Empty;
            }
            catch (Exception x)
            {
                Logger.Log(x);
                return x.Message;
            }
        }

        public static void CheckDictionary()
        {
            string sDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\LabelCreatorQRCodes";

            if (Directory.Exists(sDirectory))
            {
                // Only .bmp files are removed; other files and subfolders stay.
                string[] filestodelete = Directory.GetFiles(sDirectory, "*.bmp");

                foreach (string s in filestodelete)
                {
                    File.Delete(s);
                }
            }
            else
            {
                Directory.CreateDirectory(sDirectory);
            }
        }
    }
}
