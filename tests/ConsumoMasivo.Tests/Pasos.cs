using System;
using Host;

namespace ConsumoMasivo.Tests
{
    /// <summary>Steps a user takes before each job: pick the device, log in, open a visit.</summary>
    static class Pasos
    {
        /// <summary>Fresh database and a driver on the given device id (CELULAR-0001 / TC25-0001).</summary>
        public static Driver Nuevo(string dispositivo = "CELULAR-0001")
        {
            BaseTemporal.Nueva();
            Environment.SetEnvironmentVariable("CONSUMOMASIVO_DEVICE_ID", dispositivo);
            return new Driver();
        }

        /// <summary>From the launcher, logs in online in ZALVITIA mode and returns the schedule screen.</summary>
        public static string Ingresar(Driver d, string clave = "1234")
        {
            d.Start();
            d.Run("tap btnIniciarZalvitia");
            d.Run("type password " + clave);
            return d.Run("tap loginButton");
        }

        /// <summary>Opens row N of the schedule (the visit menu).</summary>
        public static string AbrirVisita(Driver d, int fila = 0) => d.Run("pick detpromoLista " + fila);

        /// <summary>From the schedule, opens the expense report of the device kind.</summary>
        public static string AbrirGastos(Driver d) => d.Run("tap btnRendicion");

        /// <summary>On a photo screen: takes a picture (the camera app answers) and returns the screen.</summary>
        public static string Foto(Driver d)
        {
            d.Run("tap cameraButton");
            return d.Run("photo");
        }
    }
}
