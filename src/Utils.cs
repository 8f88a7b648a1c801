using System;
using System.IO;
using System.Xml.Serialization;

namespace Qaction.Utils
{
    // Ustawienia połączenia z serwerem bazodanowym (plik config.ini obok programu).
    public class Config
    {
        public string msServer = string.Empty;
        public string msDatabase = string.Empty;
        public string msUser = string.Empty;
        public string msPassword = string.Empty; // tekst z CryptoHelper.EncryptToText
        public bool msAutenty = false;           // true: logowanie Windows (Integrated Security)
    }

    // Zapis i odczyt ustawień w postaci XML w pliku obok programu; brak pliku daje wartości domyślne.
    public static class XmlFileStorage
    {
        private static string FileOf(Type type)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, type == typeof(Config) ? "config.ini" : type.Name + ".ini");
        }
        public static void LoadDefault<T>(ref T value)
        {
            string file = FileOf(typeof(T));
            if (File.Exists(file))
                using (FileStream stream = File.OpenRead(file))
                    value = (T)new XmlSerializer(typeof(T)).Deserialize(stream);
        }
        public static void SaveDefault<T>(T value)
        {
            using (FileStream stream = File.Create(FileOf(typeof(T))))
                new XmlSerializer(typeof(T)).Serialize(stream, value);
        }
    }

    // Podział każdego bajtu na dwie wartości 4-bitowe i złożenie ich z powrotem.
    public static class Base64Codec
    {
        public static byte[] SplitNibbles(byte[] values)
        {
            byte[] nibbles = new byte[values.Length * 2];
            for (int i = 0; i < values.Length; i++)
            {
                nibbles[2 * i] = (byte)(values[i] >> 4);
                nibbles[2 * i + 1] = (byte)(values[i] & 0x0F);
            }
            return nibbles;
        }
        public static byte[] PackNibbles(byte[] nibbles)
        {
            byte[] values = new byte[nibbles.Length / 2];
            for (int i = 0; i < values.Length; i++)
                values[i] = (byte)(nibbles[2 * i] << 4 | nibbles[2 * i + 1]);
            return values;
        }
    }
}
