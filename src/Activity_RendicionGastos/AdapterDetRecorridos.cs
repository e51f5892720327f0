/*
 * Builds the list of route entries for one store and date and shows each as a single text row. The
 * constructor asks FuncionesGrales for the route detail records of the store and date and turns
 * each record into an entry whose text is the chain description, " - ", and the local description.
 * Count and GetView then read that list by position. The list is public, so the activity reads it
 * to decide whether the store has any routes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Database;
using com.dalviren.consumomasivo.Context;
using com.dalviren.consumomasivo.Entidades;

using com.dalviren.consumomasivo.Funciones_Genericas;

using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Views.InputMethods;
using static Android.Widget.AdapterView;
using Java.Lang;
using com.dalviren.consumomasivo.Activity_Cronograma;

namespace com.dalviren.consumomasivo.Activity_RendicionGastos
{
    public class AdapterDetRecorridos : BaseAdapter
    {
        Activity context;
        FuncionesGrales fgral = new FuncionesGrales();

        string Camara;
        string Tc25;
        string Tablet;
        string tienda;

        public List<EntidadLstDetRecorridos> items = new List<EntidadLstDetRecorridos>();

        public AdapterDetRecorridos(Activity context,string idtienda, string fecha)
        {
            this.context = context;

            try
            {
                Camara = fgral.MenuCamara();
                Tc25 = fgral.MenuTC25();
                Tablet = fgral.MenuTablet();
                tienda = idtienda;

                List<EntidadRelacionTiendaGrupo> lstdetalle = new List<EntidadRelacionTiendaGrupo>();

                // The store id is trimmed before the query, and the date text is passed unchanged.
                // Both are used as given, so they must match the format the query expects.
                lstdetalle = fgral.Get_Detalle_Recorridos(tienda.Trim(),fecha);

                foreach (var obj in lstdetalle)
                {
                    // For example, DesCadena "A" and DescLocal "B" give the row text "A - B".
                    EntidadLstDetRecorridos item = new EntidadLstDetRecorridos
                    {
                        Recorrido = obj.DesCadena + " - " + obj.DescLocal
                    };

                    items.Add(item);
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        public override int Count
        {
            get { return items.Count(); }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return position;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public EntidadLstDetRecorridos GetRecorridos(int position)
        {
            // Gives the typed entry for a row; a position outside 0..Count-1 throws
            // ArgumentOutOfRangeException.
            return items[position];
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = items[position];

            // Reuses the row Android recycles when one is offered; otherwise it inflates a new row
            // without attaching it to the parent.
            View view = convertView ?? context.LayoutInflater.Inflate(Resource.Layout.adapter_detrecorridos, null);
            TextView text1 = view.FindViewById(Resource.Id.txtRecorrido) as TextView;
            text1.SetText(item.Recorrido, TextView.BufferType.Editable);

            return view;
        }
    }
}
