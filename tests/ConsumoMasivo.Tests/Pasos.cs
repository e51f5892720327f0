using System;
using System.Linq;
using com.dalviren.consumomasivo.Context;
using com.dalviren.consumomasivo.Entidades;
using com.dalviren.consumomasivo.Funciones_Genericas;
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

        /// <summary>On the visit menu: opens the assortment list of the device kind.</summary>
        public static string AbrirListado(Driver d) => d.Run("tap btnListado");

        /// <summary>From the launcher: logs in, opens row N of the schedule and its first check; returns that screen.</summary>
        public static string AbrirPrimerRelevamiento(Driver d, int fila = 0)
        {
            Ingresar(d);
            AbrirVisita(d, fila);
            return d.Run("tap btnPRelevamiento");
        }

        /// <summary>
        /// On the visit menu: category fronts, the same count for each category until the screen
        /// says it finished; closes that message and returns the menu.
        /// </summary>
        public static string FrentesPorCategoria(Driver d, string cantidad = "3")
        {
            d.Run("tap btnFrenteCategoria");
            for (int i = 0; i < 20; i++)
            {
                d.Run("tap btnCantidad");
                d.Run("type txtcantidad " + cantidad);
                if (d.Run("dialog OK").Contains("finalizado exitosamente"))
                    break;
                d.Run("tap btnHaciaAdelante");
            }
            return d.Run("dialog Cerrar");
        }

        /// <summary>From the schedule, opens the expense report of the device kind.</summary>
        public static string AbrirGastos(Driver d) => d.Run("tap btnRendicion");

        /// <summary>On a photo screen: takes a picture (the camera app answers) and returns the screen.</summary>
        public static string Foto(Driver d)
        {
            d.Run("tap cameraButton");
            return d.Run("photo");
        }

        /// <summary>A 1x1 PNG, as the photo screens store it (the app scales it before saving).</summary>
        public static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGP4z8AAAAMBAQDJ/pLvAAAAAElFTkSuQmCC");

        /// <summary>
        /// A visit's first check as the check screens leave it once finished (FuncionesGrales'
        /// own AceptarFinalizarMaestro): every movement read with all its measurements, except the
        /// last <paramref name="faltantes"/>, missing with reason 10; the store's category fronts
        /// counted; and <paramref name="fotos"/> product photos stored. Run while the app is idle.
        /// </summary>
        public static void PrimerRelevamientoHecho(string muestra, int fotos = 0, int faltantes = 0)
        {
            var fg = new FuncionesGrales();
            EntidadCronograma crono = fg.GetCronogramaPorMuestra(muestra);
            var movimientos = new System.Collections.Generic.List<EntidadMovimientos>();
            using (var db = new DataContext().CreateDB())
            {
                movimientos = db.Table<EntidadMovimientos>().Where(m => m.IdMuestra == muestra).ToList().OrderBy(m => m.Orden).ToList();
                for (int i = 0; i < movimientos.Count; i++)
                {
                    var m = movimientos[i];
                    bool falta = i >= movimientos.Count - faltantes;
                    m.EstadoLectura = falta ? fg.Faltante() : fg.Leido();
                    m.IdSubmotivo = falta ? "10" : m.IdSubmotivo;
                    m.Precio = "10"; m.Frente = "2"; m.CuasifaltanteRelevado = "6"; m.Lote = "L1"; m.Vencimiento = "01/01/2027";
                    db.Update(m);
                }
                foreach (var c in fg.GetRelevaCategoria(crono))
                {
                    c.CantidadRelevada = "3";
                    db.Update(c);
                }
            }
            fg.AceptarFinalizarMaestro(muestra);
            for (int i = 0; i < fotos; i++)
                fg.GuardarImagenRALLEVAN(muestra, fg.TipoGtin(), movimientos[i].CodEmpre, movimientos[i].CodigoEan, "foto" + i + ".png", crono.Campania, Png);
        }

        /// <summary>On the visit menu: "Control y Cierre", confirmed; returns the screen with the answer.</summary>
        public static string CerrarVisita(Driver d)
        {
            d.Run("tap btnControlCierre");
            return d.Run("dialog OK");
        }

        /// <summary>
        /// From the schedule: the visit in row N with its first check done (see
        /// PrimerRelevamientoHecho) is closed and uploaded, then opened again; returns its menu.
        /// </summary>
        public static string PrimerRelevamientoSubido(Driver d, string muestra, int fila = 0, int fotos = 0, int faltantes = 0)
        {
            PrimerRelevamientoHecho(muestra, fotos, faltantes);
            AbrirVisita(d, fila);
            CerrarVisita(d);
            d.Run("dialog Cerrar");
            return AbrirVisita(d, fila);
        }
    }
}
