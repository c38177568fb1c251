using System.Windows;
using System.Windows.Controls;
using System.Security.Cryptography;
using Newtonsoft.Json;

namespace SzyfrowanieTXT
{
    public partial class App : Application
    {
    }
}
