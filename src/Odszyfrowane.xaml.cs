/*
 * Reverses the main window's transformations: text typed or loaded into the input box is decoded
 * into the output box whenever the text or selected method changes. Index 1 reverses the text
 * again and index 3 decrypts Base64 ciphertext with the Base64 key and IV from their boxes, while
 * decoding or key errors clear the output instead of failing. ZaladujPlik reads a JSON file
 * written by MainWindow's ZapiszPlik, selects the stored method and fills the boxes. The
 * zamknGuzik flag marks a switch back to MainWindow so Window_Closed skips its farewell message.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Security.Cryptography;
using System.IO;
using Newtonsoft.Json;

namespace SzyfrowanieTXT
{
    public partial class Odszyfrowane : Window
    {
        private int zamknGuzik = 0;
        public Odszyfrowane()
        {
            InitializeComponent();

            foreach (var metoda in Enum.GetValues(typeof(metodySzyfru)))
            {
                cmbBoxOdszyfrMetoda.Items.Add(metoda);
            }
        }

        private string plainText { get; set; }
        private string hashedText { get; set; }
        private int nrRodzajSzyfru { get; set; }
        public enum metodySzyfru
        {
            Wspak, SHA256, AES, cośinne
        }

        private void cmbBoxOdszyfrMetoda_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {




            // Skips selection events raised before the window has loaded; an empty input box is
            // left alone.
            if (IsLoaded)
            {
                plainText = zaszyfrOd.Text;
                nrRodzajSzyfru = cmbBoxOdszyfrMetoda.SelectedIndex;

                if (zaszyfrOd.Text != "")
                {
                    odszyfrujTekst(plainText, nrRodzajSzyfru);
                }
            }

        }

        private void zaszyfrOd_TextChanged(object sender, TextChangedEventArgs e)
        {
            plainText = zaszyfrOd.Text;
            nrRodzajSzyfru = cmbBoxOdszyfrMetoda.SelectedIndex;

            // As in MainWindow, only index 0 is skipped, so each keystroke re-decodes; partial
            // Base64 typed midway clears the output through the catch in odszyfrujTekst.
            if (cmbBoxOdszyfrMetoda.SelectedIndex != 0)
            {
                odszyfrujTekst(plainText, nrRodzajSzyfru);
            }

        }
        private void ZamknijOkno(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// The new MainWindow runs its constructor, including the version check and its messages,
        /// before this window closes; setting the flag first suppresses the farewell message.
        /// </summary>
        private void zaszyfrujOkno(object sender, RoutedEventArgs e)
        {
            MainWindow mainWindow = new MainWindow();
            zamknGuzik = 1;
            this.Close();
            mainWindow.Show();
        }

        /// <summary>
        /// For an index no case matches, such as 0, the output box receives whatever hashedText
        /// held from the previous call.
        /// </summary>
        private void odszyfrujTekst(string plainText, int rodzaj)
        {
            switch (rodzaj)
            {
                case 1:
                    hashedText = szyfrWspak(plainText);
                    break;
                case 2:
                    hashedText = "szyfrSHA256(plainText);";
                    MessageBox.Show("Proszę o cierpliwość, ta funkcja zostanie dodana niebawem :)", "Prośba", MessageBoxButton.OK, MessageBoxImage.Asterisk);

                    break;
                case 3:
                    try
                    {
                        using (Aes myaes = Aes.Create())
                        {

                            // An empty box decodes to an empty array without error, while
                            // malformed Base64 throws FormatException, which the catch below
                            // handles.
                            var kluczAESbytes = Convert.FromBase64String(kluczAes.Text);
                            var klucziv = Convert.FromBase64String(kluczIV.Text);

                            // With a missing key or IV the input box is made read-only and the
                            // break exits the whole switch, skipping decryption.
                            if (kluczIV.Text == "" || kluczAes.Text == "")
                            {
                                zaszyfrOd.IsReadOnly = true;

                                break;
                            }
                            else zaszyfrOd.IsReadOnly = false;

                            var plainTextEncrypted = Convert.FromBase64String(zaszyfrOd.Text);

                            
                                 hashedText = szyfrAES(plainTextEncrypted, kluczAESbytes, klucziv);
                        }
                    }
                    catch (Exception ex) when (ex is FormatException || ex is CryptographicException)
                    {
                        hashedText = string.Empty;
                    }
                    break;
                case 4:
                    hashedText = "Jeszcze nie zrobione - cośinne";
                    MessageBox.Show("Proszę o cierpliwość, ta funkcja zostanie dodana niebawem :)", "Prośba", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    break;
            }

            odszyfrOd.Text = hashedText;
        }
        public string szyfrWspak(string plainText)
        {
            char[] chars = plainText.ToCharArray();
            Array.Reverse(chars);
            return new String(chars);
        }

        public void szyfrSHA256(string plainText)
        {

        }
        /// <summary>
        /// Returns null if any argument is null; otherwise decrypts with the Aes defaults and reads
        /// the result as UTF-8, matching the StreamWriter used for encryption. The length checks
        /// only make the input box read-only; an empty key then fails when assigned to Key, raising
        /// the CryptographicException the caller catches.
        /// </summary>
        public string szyfrAES(byte [] plainTextEncrypted, byte[] kluczAES, byte[] klucziv)
        {
            if (kluczAES == null || kluczAES.Length <= 0)
            {
                zaszyfrOd.IsReadOnly = true;

            }
            else if (klucziv == null || klucziv.Length <= 0)
            {
                zaszyfrOd.IsReadOnly = true;
            }

            string plainText = null;

            if (kluczAES != null && klucziv != null && plainTextEncrypted != null)
            {
                using (Aes myaes = Aes.Create())
                {
                    myaes.Key = kluczAES;
                    myaes.IV = klucziv;

                    var decryptor = myaes.CreateDecryptor(myaes.Key, myaes.IV);

                    using (var msDecrypt = new MemoryStream(plainTextEncrypted))
                    {
                        using (var csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))

                        using (var srDecrypt = new StreamReader(csDecrypt))
                        {
                            plainText = srDecrypt.ReadToEnd();
                        }
                    }

                }
            }

            return plainText;
        }

        /// <summary>
        /// Cancelling the dialog leaves FileName empty and shows an error; an empty or non-JSON
        /// file deserializes to null or throws JsonException and is rejected with a message.
        /// </summary>
        private void ZaladujPlik(object sender, RoutedEventArgs e)
        {

            string fileContent = string.Empty;
            
            DaneZPliku DaneZPliku = new DaneZPliku();
            DaneZPliku.PlikHashedText = "";
            DaneZPliku.PlikHashedTextAES = "";
            DaneZPliku.PlikRodzajSzyfru = 0;
            DaneZPliku.PlikKluczAES = "";
            DaneZPliku.PlikKluczIV = "";
            

            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
            openFileDialog.InitialDirectory = @"C:\";
            openFileDialog.Filter = ".txt|*.txt";
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;
            openFileDialog.ShowDialog();

            if (openFileDialog.FileName != "")
            {
                using (var reader = new System.IO.StreamReader(openFileDialog.OpenFile()))
                {
                    fileContent = reader.ReadToEnd();
                }

            DaneZPliku jsondata;
            try
            {
                jsondata = JsonConvert.DeserializeObject<DaneZPliku>(fileContent);
            }
            catch (JsonException)
            {
                jsondata = null;
            }
            if (jsondata == null)
            {
                MessageBox.Show("Nieprawidłowy format pliku! Plik nie został wczytany.", "Błąd", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // The stored kind is the combo box index saved by MainWindow; index 3 means AES, so
            // only then are key, IV and ciphertext restored.
            cmbBoxOdszyfrMetoda.SelectedIndex = DaneZPliku.PlikRodzajSzyfru = jsondata.PlikRodzajSzyfru;

            if (DaneZPliku.PlikRodzajSzyfru == 3)
            {
                DaneZPliku.PlikKluczAES = kluczAes.Text = jsondata.PlikKluczAES;
                DaneZPliku.PlikKluczIV = kluczIV.Text = jsondata.PlikKluczIV;
                DaneZPliku.PlikHashedTextAES = zaszyfrOd.Text = jsondata.PlikHashedTextAES;
            }
            else DaneZPliku.PlikHashedText = zaszyfrOd.Text = jsondata.PlikHashedText;
            plainText = zaszyfrOd.Text;

            // Decodes right away so the output appears without retyping.
            odszyfrujTekst(plainText, nrRodzajSzyfru);

            }
            else
            {
                MessageBox.Show("Nie wybrano pliku!", "Błąd", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }
        private void Window_Closed(object sender, EventArgs e) 
        {
            if (zamknGuzik != 1)
            {
                MessageBox.Show("Dzięki za korzystanie z mojej aplikacji!", "Podziękowanie", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }
    }
}
