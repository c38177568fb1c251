/*
 * Turns text typed into one box into reversed text, a SHA-256 hex digest or Base64 AES ciphertext
 * in another box, recomputing on every text or method change, and can save the result with its AES
 * key and IV as indented JSON. The constructor first compares the program against an online
 * version list and may start an updater and exit. Both change handlers store the text and selected
 * index in fields and call szyfrujTekst, which dispatches on the index.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Security.Cryptography;
using System.IO;
using Newtonsoft.Json;
using System.Diagnostics;
using System.Net;
using System.Text;

namespace SzyfrowanieTXT
{
    // GŁÓWNE OKNO
    public partial class MainWindow : Window
    {
        private string nrWersji = "1.0.0.4";
        private string linkWersji = @"https://versions.example/programszyfrujacy/versionLog";
        /// <summary>
        /// Set to 1 before closing for an update exit or a switch to Odszyfrowane; Window_Closed
        /// shows its farewell message only while it is not 1.
        /// </summary>
        private int zamknGuzik = 0;

        public MainWindow()
        {
            InitializeComponent();

            WebClient wc = new WebClient();
            string wersjaWSieci = string.Empty;
            try
            {
                // Any failure, such as no network, is swallowed by the empty catch, leaving
                // wersjaWSieci empty so the message below shows a blank online version.
                wersjaWSieci = wc.DownloadString(linkWersji);
                if (!wersjaWSieci.Contains(nrWersji))
                {
                    if (MessageBox.Show("Twój program jest nieaktualny! Czy chcesz go zaaktualizować?", "Dostępne są nowe aktualizacje", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        Process.Start(@"F:\C#\SzyfrowanieTXT\Updater\bin\Release\Updater.exe");
                        zamknGuzik = 1;
                        Environment.Exit(0);
                    }            
                }
            }
            catch
            {

            }
            
            MessageBox.Show($"Twoja wersja to: {nrWersji} Aktualna wersja w sieci: {wersjaWSieci}");

            // The combo box gets the four enum values in declaration order, so szyfrujTekst
            // switches on the selected index 0 to 3, not on the enum value itself.
            foreach (var metoda in Enum.GetValues(typeof(metodySzyfru))) 
            {
                cmbBoxSzyfrMetoda.Items.Add(metoda);
            }
        }

        private string plainText { get; set; }
        private string hashedText { get; set; }
        private int nrRodzajSzyfru { get; set; }
        private enum metodySzyfru
        {
            Wspak,SHA256,AES,cośinne
        }
        private void szyfr_TextChanged(object sender, TextChangedEventArgs e)
        {
            plainText = szyfr.Text;
            nrRodzajSzyfru = cmbBoxSzyfrMetoda.SelectedIndex;

            // Only index 0 is skipped; any other index, including -1 when nothing is selected,
            // recomputes on each keystroke.
            if(cmbBoxSzyfrMetoda.SelectedIndex != 0)
            {
                szyfrujTekst(plainText, nrRodzajSzyfru);
            }

        }

        private void ZamknijOkno(object sender, RoutedEventArgs e)
        {
            zamknGuzik = 0;
            Close();
        }
        private void odszyfrujOkno(object sender, RoutedEventArgs e)
        {
            Odszyfrowane odszyfrowane = new Odszyfrowane();
            zamknGuzik = 1;
            Close();
            odszyfrowane.Show();
        }
        private void cmbBoxSzyfrMetoda_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsLoaded)
            {
                plainText = szyfr.Text;
                nrRodzajSzyfru = cmbBoxSzyfrMetoda.SelectedIndex;

                if (szyfr.Text != "")
                {
                    szyfrujTekst(plainText, nrRodzajSzyfru);
                }
            }
        }

        /// <summary>
        /// Index 1 reverses, 2 hashes and 3 encrypts; for every index but 3 the result goes through
        /// hashedText into the output box, while AES writes its Base64 ciphertext and the key and
        /// IV boxes directly.
        /// </summary>
        private void szyfrujTekst(string plainText, int rodzaj)
        {
            switch (rodzaj)
            {
                case 1:
                    hashedText = szyfrWspak(plainText);
                    break;
                case 2:
                    hashedText = szyfrSHA256(plainText);
                    break;
                case 3:
                    // A fresh Aes instance means a new random key and IV on every call, so each
                    // keystroke replaces them; the ciphertext only decrypts with the key and IV
                    // shown beside it, which is why saving stores all three. The default 256-bit
                    // key fills 44 Base64 characters, the 16-byte IV 24.
                    using (Aes myaes = Aes.Create())
                    {
                        kluczAes.Text = Convert.ToBase64String(myaes.Key);
                        kluczIV.Text = Convert.ToBase64String(myaes.IV);
                        var encryptedData = szyfrAES(plainText, myaes.Key, myaes.IV);
                        zaszyfr.Text = Convert.ToBase64String(encryptedData);

                    }
                    break;
                case 4:
                    hashedText = "Jeszcze nie zrobione - cośinne";
                    MessageBox.Show("Proszę o cierpliwość, ta funkcja zostanie dodana niebawem :)", "Prośba", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    break;
            }

            if (rodzaj != 3)
            {
                zaszyfr.Text = hashedText;
            }


        }
        private string szyfrWspak(string plainText)
        {
            // Reverses the UTF-16 code units, so "abc" becomes "cba"; applying it twice restores
            // the input, which is how Odszyfrowane undoes it.
            char[] chars = plainText.ToCharArray();
            Array.Reverse(chars);
            return new String(chars);
        }

        private string szyfrSHA256(string plainText)
        {
            using (SHA256 mysha = SHA256.Create())
            {
                byte[] hash = mysha.ComputeHash(Encoding.UTF8.GetBytes(plainText));
                // BitConverter yields "AB-01-..."; removing dashes and lowering gives 64 lowercase
                // hex characters for the 32-byte digest, e.g. bytes AB 01 become "ab01".
                return BitConverter.ToString(hash).Replace("-", "").ToLower();
            }
        }
        /// <summary>
        /// Encrypts the UTF-8 text with the given key and IV using the Aes defaults (CBC mode,
        /// PKCS7 padding), so 5 input bytes give 16 bytes of ciphertext and 16 give 32.
        /// </summary>
        static byte[] szyfrAES(string plainText,byte[] klucz, byte[] iv)
        {
            var encryptedData = new byte[] { };
            
            using (Aes myaes = Aes.Create())
            {
                myaes.Key = klucz;
                myaes.IV = iv;

                var encryptor = myaes.CreateEncryptor(myaes.Key, myaes.IV);

                using (var msEncrypt = new MemoryStream())
                {
                    using (var csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    using (var swEncrypt = new StreamWriter(csEncrypt))
                    {                    
                            swEncrypt.Write(plainText);
                    }
                    // Read only after the writer's using block ends, because disposing it flushes
                    // the CryptoStream and writes the final padded block; reading earlier would
                    // cut off the last block.
                    encryptedData = msEncrypt.ToArray();
                }

            }

            return encryptedData;
        }

        /// <summary>
        /// The output box is stored as both the plain and AES result fields, together with whatever
        /// the key and IV boxes currently hold and the selected method index.
        /// </summary>
        private void ZapiszPlik(object sender, RoutedEventArgs e)
        {
            string json = string.Empty;
            string saveLocation = string.Empty;

            DaneZPliku dane = new DaneZPliku
            {
                PlikRodzajSzyfru = nrRodzajSzyfru,
                PlikHashedText = zaszyfr.Text,
                PlikHashedTextAES = zaszyfr.Text,
                PlikKluczAES = kluczAes.Text,
                PlikKluczIV = kluczIV.Text
            };


            Microsoft.Win32.SaveFileDialog saveDialog = new Microsoft.Win32.SaveFileDialog();
            saveDialog.InitialDirectory = @"C:\";
            saveDialog.Filter = ".txt|*.txt";
            saveDialog.FilterIndex = 1;
            saveDialog.RestoreDirectory = true;

            // The dialog's result is not checked; cancelling leaves FileName empty, which the test
            // below reports as an error.
            saveDialog.ShowDialog();
            saveLocation = saveDialog.FileName;

            if (saveLocation != "")
            {

                
            json = JsonConvert.SerializeObject(dane, Newtonsoft.Json.Formatting.Indented);

            File.WriteAllText(saveLocation, json);

            }
            else
            {
                MessageBox.Show("Nie wybrano ścieżki! Plik nie został zapisany.", "Błąd", MessageBoxButton.OK, MessageBoxImage.Hand);

            }
        }


        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            MessageBox.Show("Witaj w programie szyfrującym Jana Kowalskiego!", "Wiadomość powitalna", MessageBoxButton.OK, MessageBoxImage.Asterisk);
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
