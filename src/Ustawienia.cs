namespace Qaction
{
    // Parametry SQL z okna EntryGridForm: liczba parametrów, numer parametru plikowego
    // i dla każdego z dziesięciu wierszy tekst, zmienna i pięć wartości (wiersz i: msValue[i * 5 .. i * 5 + 4]).
    public class Ustawienia
    {
        public int miParam;
        public int miFileParam;
        public string[] msText = new string[10];
        public string[] msVariable = new string[10];
        public string[] msValue = new string[50];
    }
}
