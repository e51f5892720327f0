/*
 * An Android activity, registered under the label BrowserActivity, whose creation runs only the
 * base Activity setup and sets no content view of its own.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Java.Security;
using Org.Json;
using com.dalviren.consumomasivo.Entidades;
using com.dalviren.consumomasivo.Context;
using com.dalviren.consumomasivo.Funciones_Genericas;
using SQLite;

namespace com.dalviren.consumomasivo.Browser
{
    [Activity(Label = "BrowserActivity")]
    public class BrowserActivity : Activity
    {
        private View browser;
        protected override void OnCreate(Bundle savedInstanceState)
        {

            // Android requires the base OnCreate call and throws if an activity skips it, so it
            // must stay in place.
            base.OnCreate(savedInstanceState);
           
        }

       
    }
}
