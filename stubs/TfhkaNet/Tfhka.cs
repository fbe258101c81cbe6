// STAND-IN for the printer maker's library TfhkaNet and the fiscal printer on the serial port.
// It does no serial I/O: a port opens only when this machine lists it, and what the printer
// receives is written to standard output, one command a line. The attached printer's model and
// country come from the environment variables TFHKA_MODEL and TFHKA_COUNTRY (an enum name or
// number; Matria and Ve when unset).
using System;
using System.IO.Ports;

namespace TfhkaNet.IF
{
    public class SVPrinterData
    {
        public enum PModel { Matria, MatriaExportacion }
        public enum PCountry { Ve }

        public PModel Model { get; set; }
        public PCountry Country { get; set; }
    }
}

namespace TfhkaNet.IF.VE
{
    public class Tfhka
    {
        public bool StatusPort { get; private set; }

        public bool OpenFpCtrl(string port)
        {
            if (Array.IndexOf(SerialPort.GetPortNames(), port) < 0)
                return false;
            StatusPort = true;
            return true;
        }

        public void CloseFpCtrl()
        {
            StatusPort = false;
        }

        public SVPrinterData GetSVPrinterData()
        {
            SVPrinterData data = new SVPrinterData();
            data.Model = Leer("TFHKA_MODEL", SVPrinterData.PModel.Matria);
            data.Country = Leer("TFHKA_COUNTRY", SVPrinterData.PCountry.Ve);
            return data;
        }

        public bool SendCmd(string cmd)
        {
            if (!StatusPort)
                return false;
            Console.WriteLine(cmd);
            return true;
        }

        private static T Leer<T>(string variable, T porDefecto)
        {
            string valor = Environment.GetEnvironmentVariable(variable);
            return string.IsNullOrEmpty(valor) ? porDefecto : (T)Enum.Parse(typeof(T), valor);
        }
    }
}
