#pragma warning disable 1591

namespace com.dalviren.consumomasivo
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}

		public static void UpdateIdValues()
		{
			global::MWBarcodeScanner.Resource.Drawable.flashbuttonoff = global::com.dalviren.consumomasivo.Resource.Drawable.flashbuttonoff;
			global::MWBarcodeScanner.Resource.Drawable.flashbuttonon = global::com.dalviren.consumomasivo.Resource.Drawable.flashbuttonon;
			global::MWBarcodeScanner.Resource.Drawable.overlay = global::com.dalviren.consumomasivo.Resource.Drawable.overlay;
			global::MWBarcodeScanner.Resource.Drawable.pausebutton = global::com.dalviren.consumomasivo.Resource.Drawable.pausebutton;
			global::MWBarcodeScanner.Resource.Drawable.playbutton = global::com.dalviren.consumomasivo.Resource.Drawable.playbutton;
			global::MWBarcodeScanner.Resource.Drawable.zoom = global::com.dalviren.consumomasivo.Resource.Drawable.zoom;

			global::MWBarcodeScanner.Resource.Id.RelativeLayout1 = global::com.dalviren.consumomasivo.Resource.Id.RelativeLayout1;
			global::MWBarcodeScanner.Resource.Id.flashButton = global::com.dalviren.consumomasivo.Resource.Id.flashButton;
			global::MWBarcodeScanner.Resource.Id.overlayImage = global::com.dalviren.consumomasivo.Resource.Id.overlayImage;
			global::MWBarcodeScanner.Resource.Id.pauseButton = global::com.dalviren.consumomasivo.Resource.Id.pauseButton;
			global::MWBarcodeScanner.Resource.Id.preview_view = global::com.dalviren.consumomasivo.Resource.Id.preview_view;
			global::MWBarcodeScanner.Resource.Id.zoomButton = global::com.dalviren.consumomasivo.Resource.Id.zoomButton;

			global::MWBarcodeScanner.Resource.Layout.scanner = global::com.dalviren.consumomasivo.Resource.Layout.scanner;

			global::MWBarcodeScanner.Resource.Raw.scanner_beep = global::com.dalviren.consumomasivo.Resource.Raw.scanner_beep;

			global::MWBarcodeScanner.Resource.String.library_name = global::com.dalviren.consumomasivo.Resource.String.library_name;
		}

		public class Attribute
		{
			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Attribute()
			{
			}

			public const int layoutManager = 2130771968;
			public const int reverseLayout = 2130771970;
			public const int spanCount = 2130771969;
			public const int stackFromEnd = 2130771971;
		}

		public class Color
		{
			
			static Color()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color()
			{
			}
			public const int my_spinner_background = 2131230721;
			
			public const int my_spinner_text_color = 2131230720;
		}

		public class Dimension
		{
			
			static Dimension()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension()
			{
			}
			public const int item_touch_helper_max_drag_scroll_per_frame = 2131034112;
			
			public const int item_touch_helper_swipe_escape_max_velocity = 2131034113;
			
			public const int item_touch_helper_swipe_escape_velocity = 2131034114;
		}

		public class Drawable
		{
			
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable()
			{
			}
			public const int android = 2130837504;
			
			public const int android_40 = 2130837505;
			
			public const int argentina = 2130837506;
			
			public const int barcode = 2130837507;
			
			public const int bnccodigo = 2130837730;
			
			public const int bnfaltante = 2130837731;
			
			public const int bnfrenteporcategoria = 2130837732;
			
			public const int bnleidopistola = 2130837733;
			
			public const int bnnoencontrado = 2130837734;
			
			public const int bnprecioframentecantidad = 2130837735;
			
			public const int BT1_rect_cambio_codigo = 2130837508;
			
			public const int BT1_rect_faltante = 2130837509;
			
			public const int BT1_rect_finalizar = 2130837510;
			
			public const int BT1_rect_guardar = 2130837511;
			
			public const int BT1_rect_no_exist = 2130837512;
			
			public const int bt_alta = 2130837513;
			
			public const int BT_asignar_mot_gris = 2130837514;
			
			public const int bt_avanzar = 2130837515;
			
			public const int bt_baja = 2130837516;
			
			public const int BT_bajar2relevamiento = 2130837517;
			
			public const int BT_bajar2relevamiento_gris = 2130837518;
			
			public const int BT_bitacora = 2130837519;
			
			public const int BT_bitacora_gris = 2130837520;
			
			public const int BT_bitacora_verde = 2130837521;
			
			public const int bt_buscar = 2130837522;
			
			public const int bt_CAMARA = 2130837523;
			
			public const int BT_camara_close = 2130837524;
			
			public const int BT_camara_fotografica = 2130837525;
			
			public const int BT_camara_open = 2130837526;
			
			public const int BT_Cambio_Codigo = 2130837527;
			
			public const int bt_cancelar = 2130837528;
			
			public const int bt_cancelar1 = 2130837529;
			
			public const int bt_CANTIDAD = 2130837530;
			
			public const int BT_circulo_mas = 2130837531;
			
			public const int bt_confirmar_categoria = 2130837532;
			
			public const int bt_confirmar_encuesta = 2130837533;
			
			public const int bt_continuar = 2130837534;
			
			public const int BT_control = 2130837535;
			
			public const int BT_control_gris = 2130837536;
			
			public const int bt_control_mercaderia1 = 2130837537;
			
			public const int bt_control_mercaderia1_gris = 2130837538;
			
			public const int bt_controlmerc1 = 2130837539;
			
			public const int bt_controlmerc_gris = 2130837540;
			
			public const int BT_controlycierre = 2130837541;
			
			public const int BT_controlycierre_gris = 2130837542;
			
			public const int BT_controlycierre_verde = 2130837543;
			
			public const int BT_editar = 2130837544;
			
			public const int BT_editar_20 = 2130837545;
			
			public const int BT_editar_24 = 2130837546;
			
			public const int BT_eliminar = 2130837547;
			
			public const int BT_eliminar_imagenes = 2130837548;
			
			public const int BT_encuesta = 2130837549;
			
			public const int BT_encuesta_gris = 2130837550;
			
			public const int BT_encuesta_verde = 2130837551;
			
			public const int BT_enviar_informe = 2130837552;
			
			public const int BT_enviar_primer_relev = 2130837553;
			
			public const int BT_enviar_primer_relev_gris = 2130837554;
			
			public const int bt_enviar_rendicion = 2130837555;
			
			public const int bt_exportar = 2130837556;
			
			public const int bt_exportar1 = 2130837557;
			
			public const int bt_exportarags1 = 2130837558;
			
			public const int BT_Faltante = 2130837559;
			
			public const int BT_filtrar_sectores = 2130837560;
			
			public const int bt_filtros_cambio_codigo = 2130837561;
			
			public const int bt_filtros_faltantes = 2130837562;
			
			public const int bt_filtros_frente_cat = 2130837563;
			
			public const int bt_filtros_leido = 2130837564;
			
			public const int bt_filtros_no_encontrados = 2130837565;
			
			public const int bt_filtros_precio_frente_cal = 2130837566;
			
			public const int BT_filtros_verde = 2130837567;
			
			public const int BT_finalizar_bitacora = 2130837568;
			
			public const int bt_FINALIZAR_CARGA = 2130837569;
			
			public const int bt_finalizar_categoria = 2130837570;
			
			public const int BT_finalizar_encuesta = 2130837571;
			
			public const int bt_FINALIZAR_MAESTRO = 2130837572;
			
			public const int bt_zalvitia = 2130837573;
			
			public const int bt_foto = 2130837574;
			
			public const int BT_frentes_categoria = 2130837575;
			
			public const int BT_frentes_categoria_gris = 2130837576;
			
			public const int BT_frentes_categoria_verde = 2130837577;
			
			public const int bt_google = 2130837578;
			
			public const int bt_grabar_foto = 2130837579;
			
			public const int bt_grabarbitacora = 2130837580;
			
			public const int bt_grabarobservacion = 2130837581;
			
			public const int BT_guardar = 2130837582;
			
			public const int bt_guardar1 = 2130837583;
			
			public const int bt_guardar_continuar = 2130837584;
			
			public const int bt_guardar_h = 2130837585;
			
			public const int bt_guardar_importe = 2130837586;
			
			public const int bt_guardar_motivo = 2130837587;
			
			public const int bt_guardar_observ = 2130837588;
			
			public const int bt_guardar_rendicion_n = 2130837589;
			
			public const int BT_imagen = 2130837590;
			
			public const int BT_IMEI = 2130837591;
			
			public const int bt_importar = 2130837592;
			
			public const int BT_importar_DALVIREN = 2130837593;
			
			public const int BT_importar_tablas = 2130837594;
			
			public const int bt_importartablas1 = 2130837595;
			
			public const int bt_INGRESAR_CANTIDAD = 2130837596;
			
			public const int bt_ingresarcantidad = 2130837597;
			
			public const int bt_inicializar = 2130837598;
			
			public const int BT_inicializar_tablas = 2130837599;
			
			public const int BT_iniciar_sesion = 2130837600;
			
			public const int bt_iniciarsesion1 = 2130837601;
			
			public const int bt_listado_cambios_gtin = 2130837602;
			
			public const int bt_listado_cambios_gtin_gris = 2130837603;
			
			public const int bt_listado_cambios_gtin_verde = 2130837604;
			
			public const int BT_listado_cant = 2130837605;
			
			public const int BT_listado_cant_gris = 2130837606;
			
			public const int BT_listado_cant_verde = 2130837607;
			
			public const int BT_listado_frente = 2130837608;
			
			public const int BT_listado_frente_gris = 2130837609;
			
			public const int BT_listado_frente_verde = 2130837610;
			
			public const int BT_listado_precio = 2130837611;
			
			public const int BT_listado_precio_gris = 2130837612;
			
			public const int BT_listado_precio_verde = 2130837613;
			
			public const int BT_listado_surtido = 2130837614;
			
			public const int BT_listado_surtido_gris = 2130837615;
			
			public const int bt_login = 2130837616;
			
			public const int bt_login_grande = 2130837617;
			
			public const int bt_logo = 2130837618;
			
			public const int BT_mas_chico = 2130837619;
			
			public const int BT_mostrar_filtros = 2130837620;
			
			public const int bt_motivos_auto = 2130837621;
			
			public const int BT_no_encontrado = 2130837622;
			
			public const int BT_no_encontrado_gris = 2130837623;
			
			public const int BT_no_encontrado_verde = 2130837624;
			
			public const int BT_No_encuentro = 2130837625;
			
			public const int bt_NO_EXISTENTE = 2130837626;
			
			public const int bt_OBSERVACION = 2130837627;
			
			public const int BT_observacion_gral = 2130837628;
			
			public const int BT_observaciongral_gris = 2130837629;
			
			public const int bt_ok = 2130837630;
			
			public const int bt_osa = 2130837631;
			
			public const int bt_PRECIO = 2130837632;
			
			public const int BT_primer_relevamiento = 2130837633;
			
			public const int BT_primer_relevamiento_gris = 2130837634;
			
			public const int BT_primer_relevamiento_verde = 2130837635;
			
			public const int BT_rect_cambio_codigo = 2130837636;
			
			public const int BT_rect_faltante = 2130837637;
			
			public const int BT_rect_finalizar = 2130837638;
			
			public const int BT_rect_guardar = 2130837639;
			
			public const int BT_rect_no_exist = 2130837640;
			
			public const int BT_relevamiento_gris = 2130837641;
			
			public const int BT_relevamiento_naranja = 2130837642;
			
			public const int bt_reloj_azul = 2130837643;
			
			public const int bt_rendicion_gris = 2130837644;
			
			public const int bt_rendicion_naranja = 2130837645;
			
			public const int bt_resumen_informativo = 2130837646;
			
			public const int bt_salir = 2130837647;
			
			public const int bt_scan = 2130837648;
			
			public const int bt_scanear = 2130837649;
			
			public const int bt_segundo_relevamiento = 2130837650;
			
			public const int bt_segundo_relevamiento_gris = 2130837651;
			
			public const int bt_segundo_relevamiento_verde = 2130837652;
			
			public const int bt_sesion_zalvitia = 2130837653;
			
			public const int bt_sesion_osa = 2130837654;
			
			public const int BT_tiempo = 2130837655;
			
			public const int bt_tiempo1 = 2130837656;
			
			public const int bt_tiempo1_gris = 2130837657;
			
			public const int BT_tiempo_gris = 2130837658;
			
			public const int bt_tl = 2130837659;
			
			public const int bt_tl_gris = 2130837660;
			
			public const int bt_volver = 2130837661;
			
			public const int btn_cierreControlSinFoco = 2130837736;
			
			public const int btn_EncuestaSinFoco = 2130837737;
			
			public const int btn_ObsGralSinFoco = 2130837738;
			
			public const int btn_primerRelevamientoSinFoco = 2130837739;
			
			public const int btn_RelevaxCategoriaSinFoco = 2130837740;
			
			public const int btn_SegundoRel = 2130837741;
			
			public const int btn_SegundoRelSinFoco = 2130837742;
			
			public const int btnCruceAutomatico_sinfoco = 2130837743;
			
			public const int btnInformeRelevamientoSinFoco = 2130837744;
			
			public const int camactivada = 2130837745;
			
			public const int camara = 2130837746;
			
			public const int camara_fondo_gris = 2130837662;
			
			public const int camara_no = 2130837663;
			
			public const int cambiocodigo = 2130837747;
			
			public const int camdesactivada = 2130837748;
			
			public const int catorce = 2130837664;
			
			public const int cinco = 2130837665;
			
			public const int circulo_control = 2130837666;
			
			public const int circulo_tiempo = 2130837667;
			
			public const int ConfirmarRendicionGasto = 2130837749;
			
			public const int cuarenta = 2130837668;
			
			public const int cuatro = 2130837669;
			
			public const int diecinueve = 2130837670;
			
			public const int dieciocho = 2130837671;
			
			public const int dieciseis = 2130837672;
			
			public const int diecisiete = 2130837673;
			
			public const int diez = 2130837674;
			
			public const int doce = 2130837675;
			
			public const int dos = 2130837676;
			
			public const int ecuador = 2130837677;
			
			public const int faltante = 2130837750;
			
			public const int finalizado = 2130837678;
			
			public const int flashbuttonoff = 2130837679;
			
			public const int flashbuttonon = 2130837680;
			
			public const int flecha_der = 2130837681;
			
			public const int flecha_der_40 = 2130837682;
			
			public const int flecha_Izq = 2130837683;
			
			public const int flecha_Izq_40 = 2130837684;
			
			public const int icon_transparent = 2130837751;
			
			public const int imgcamara = 2130837685;
			
			public const int leido = 2130837752;
			
			public const int logo_dalviren = 2130837686;
			
			public const int logogs1 = 2130837687;
			
			public const int LogoOSA = 2130837753;
			
			public const int LogoZALVITIA = 2130837754;
			
			public const int menu_lineas = 2130837688;
			
			public const int menu_lineas_gris = 2130837689;
			
			public const int noencontrado = 2130837755;
			
			public const int nueve = 2130837690;
			
			public const int ocho = 2130837691;
			
			public const int OIP = 2130837692;
			
			public const int once = 2130837693;
			
			public const int opciones = 2130837756;
			
			public const int overlay = 2130837694;
			
			public const int panama = 2130837695;
			
			public const int pausebutton = 2130837696;
			
			public const int pendiente = 2130837697;
			
			public const int peru = 2130837698;
			
			public const int pfc = 2130837757;
			
			public const int playbutton = 2130837699;
			
			public const int porcategoria = 2130837758;
			
			public const int progreso = 2130837700;
			
			public const int quince = 2130837701;
			
			public const int scanner = 2130837759;
			
			public const int seis = 2130837702;
			
			public const int siete = 2130837703;
			
			public const int SinImagen = 2130837760;
			
			public const int trece = 2130837704;
			
			public const int treinta = 2130837705;
			
			public const int treintaycinco = 2130837706;
			
			public const int treintaycuatro = 2130837707;
			
			public const int treintaydos = 2130837708;
			
			public const int treintaynueve = 2130837709;
			
			public const int treintayocho = 2130837710;
			
			public const int treintayseis = 2130837711;
			
			public const int treintaysiete = 2130837712;
			
			public const int treintaytres = 2130837713;
			
			public const int treintayuno = 2130837714;
			
			public const int tres = 2130837715;
			
			public const int uno = 2130837716;
			
			public const int veinte = 2130837717;
			
			public const int veinticinco = 2130837718;
			
			public const int veinticuatro = 2130837719;
			
			public const int veintidos = 2130837720;
			
			public const int veintinueve = 2130837721;
			
			public const int veintiocho = 2130837722;
			
			public const int veintiseis = 2130837723;
			
			public const int veintisiete = 2130837724;
			
			public const int veintitres = 2130837725;
			
			public const int veintiuno = 2130837726;
			
			public const int verde_ok = 2130837727;
			
			public const int x = 2130837728;
			
			public const int zoom = 2130837729;
		}

		public class Id
		{
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
			public const int ActionButtons = 2131099872;
			
			public const int Cadena = 2131099873;
			
			public const int Cantidad = 2131099874;
			
			public const int CantidadFaltante = 2131099875;
			
			public const int Estado = 2131099876;
			
			public const int FechaEjecucion = 2131099877;
			
			public const int HaciaAdelante = 2131099878;
			
			public const int HaciaAtras = 2131099879;
			
			public const int InputMotivo = 2131099880;
			
			public const int ItemOpciones = 2131099881;
			
			public const int MenuOpciones = 2131099882;
			
			public const int MotivoAnterior = 2131099883;
			
			public const int MotivoProveedor = 2131099884;
			
			public const int MotivosRadioGroup = 2131099885;
			
			public const int Muestra = 2131099886;
			
			public const int ObservacionGral = 2131099828;
			
			public const int PRelavamiento = 2131099699;
			
			public const int Radiogroup = 2131099654;
			
			public const int RelativeLayout1 = 2131099842;
			
			public const int SCierre = 2131099795;
			
			public const int SEncuesta = 2131099791;
			
			public const int SFrenteCategoria = 2131099789;
			
			public const int SInformeReleva = 2131099797;
			
			public const int SListado = 2131099787;
			
			public const int SObservacionGral = 2131099793;
			
			public const int SPRelavamiento = 2131099781;
			
			public const int SRelevamiento = 2131099785;
			
			public const int ScrollObservacion = 2131099887;
			
			public const int Scrucestock = 2131099783;
			
			public const int Sectores = 2131099888;
			
			public const int _lblNombreCampania = 2131099889;
			
			public const int _lblOrden = 2131099890;
			
			public const int action_ic_flag = 2131099891;
			
			public const int action_search = 2131099892;
			
			public const int bandera = 2131099893;
			
			public const int banderas = 2131099848;
			
			public const int bntAtras = 2131099894;
			
			public const int btlogo = 2131099766;
			
			public const int btnAceptar = 2131099895;
			
			public const int btnAdelante = 2131099896;
			
			public const int btnAnterior = 2131099897;
			
			public const int btnCC = 2131099898;
			
			public const int btnCambioCadena = 2131099899;
			
			public const int btnCambioCodigo = 2131099756;
			
			public const int btnCancelar = 2131099750;
			
			public const int btnCantidad = 2131099900;
			
			public const int btnCategoria = 2131099788;
			
			public const int btnConfirmarOferta = 2131099901;
			
			public const int btnControlCierre = 2131099794;
			
			public const int btnCruceAutomatico = 2131099902;
			
			public const int btnCruceStock = 2131099782;
			
			public const int btnEditarCuasifaltante = 2131099728;
			
			public const int btnEditarFrente = 2131099684;
			
			public const int btnEditarLote = 2131099737;
			
			public const int btnEditarPrecio = 2131099723;
			
			public const int btnEditarVencimiento = 2131099743;
			
			public const int btnEncuesta = 2131099790;
			
			public const int btnEnviarInforme = 2131099714;
			
			public const int btnFaltante = 2131099754;
			
			public const int btnFiltro = 2131099705;
			
			public const int btnFiltroinforme = 2131099903;
			
			public const int btnFinalizarBitacora = 2131099666;
			
			public const int btnFinalizarEncuesta = 2131099701;
			
			public const int btnFrenteCategoria = 2131099904;
			
			public const int btnGoogle = 2131099758;
			
			public const int btnGuardarMotivos = 2131099905;
			
			public const int btnGuardarObservacionGral = 2131099800;
			
			public const int btnGuardarObservacionGralGuardar = 2131099906;
			
			public const int btnGuardarRendicion = 2131099907;
			
			public const int btnHaciaAdelante = 2131099657;
			
			public const int btnHaciaAtras = 2131099655;
			
			public const int btnImei = 2131099767;
			
			public const int btnInformeRelevamiento = 2131099796;
			
			public const int btnInformerelevam = 2131099908;
			
			public const int btnInicializar = 2131099774;
			
			public const int btnIniciarInicializar = 2131099909;
			
			public const int btnIniciarOsa = 2131099910;
			
			public const int btnIniciarZalvitia = 2131099911;
			
			public const int btnListado = 2131099786;
			
			public const int btnLogin = 2131099771;
			
			public const int btnLupa = 2131099760;
			
			public const int btnMenuLeido = 2131099912;
			
			public const int btnMenuOpcionesRendicionGasto = 2131099913;
			
			public const int btnNE = 2131099914;
			
			public const int btnNo = 2131099915;
			
			public const int btnNoEncontrado = 2131099752;
			
			public const int btnNoMuestra = 2131099916;
			
			public const int btnObservacionGral = 2131099792;
			
			public const int btnOk = 2131099749;
			
			public const int btnOpciones = 2131099835;
			
			public const int btnPRelevamiento = 2131099780;
			
			public const int btnPais = 2131099917;
			
			public const int btnRendicion = 2131099841;
			
			public const int btnSRelevamiento = 2131099784;
			
			public const int btnSalir = 2131099775;
			
			public const int btnScanner = 2131099747;
			
			public const int btnSectores = 2131099653;
			
			public const int btnSiguiente = 2131099918;
			
			public const int btncantidad = 2131099919;
			
			public const int btncuasifaltante = 2131099920;
			
			public const int btnfaltante = 2131099921;
			
			public const int btnfiltro1 = 2131099922;
			
			public const int btnfmg = 2131099772;
			
			public const int btnfrente = 2131099923;
			
			public const int btnguardar = 2131099676;
			
			public const int btnlote = 2131099924;
			
			public const int btnnoencontrado = 2131099925;
			
			public const int btnosa = 2131099773;
			
			public const int btnprecio = 2131099926;
			
			public const int btnscanner = 2131099927;
			
			public const int btnvencimiento = 2131099928;
			
			public const int btrendicion = 2131099688;
			
			public const int buttonCambioCodigo = 2131099929;
			
			public const int buttonCancelar = 2131099930;
			
			public const int buttonFaltante = 2131099931;
			
			public const int buttonGoogle = 2131099932;
			
			public const int buttonHaciaAdelante = 2131099933;
			
			public const int buttonHaciaAtras = 2131099934;
			
			public const int buttonNoEncontrado = 2131099935;
			
			public const int buttonOk = 2131099936;
			
			public const int buttonScanner = 2131099937;
			
			public const int buttonSectores = 2131099938;
			
			public const int camaraLayout = 2131099939;
			
			public const int cameraButton = 2131099940;
			
			public const int cantcuasi = 2131099941;
			
			public const int cantfrente = 2131099942;
			
			public const int cantgtin = 2131099943;
			
			public const int cantidad = 2131099944;
			
			public const int cantidadCategoria = 2131099813;
			
			public const int cantidadCuasifaltante = 2131099816;
			
			public const int cantidadF = 2131099945;
			
			public const int cantidadFrente = 2131099819;
			
			public const int cantidadFrenteProducto = 2131099824;
			
			public const int cantidadLote = 2131099821;
			
			public const int cantidadPrecio = 2131099817;
			
			public const int cantidadVencimiento = 2131099822;
			
			public const int cantidadVerification = 2131099946;
			
			public const int cantidadfaltante = 2131099809;
			
			public const int cantidadfrente = 2131099947;
			
			public const int cantvencimiento = 2131099948;
			
			public const int ccierre = 2131099815;
			
			public const int chkComentario = 2131099665;
			
			public const int chkLocales = 2131099949;
			
			public const int chkMotivo = 2131099744;
			
			public const int chkObservacion = 2131099950;
			
			public const int chkmotivos = 2131099951;
			
			public const int cuasifaltante = 2131099952;
			
			public const int ddlproveedor = 2131099953;
			
			public const int descBusqueda = 2131099812;
			
			public const int descripcioncategoria = 2131099954;
			
			public const int detpromoLista = 2131099955;
			
			public const int editEmail = 2131099712;
			
			public const int editNombre = 2131099710;
			
			public const int editObsGral = 2131099956;
			
			public const int editPass = 2131099770;
			
			public const int editPosicion = 2131099711;
			
			public const int editTelefono = 2131099713;
			
			public const int editTextCambioCodigo = 2131099957;
			
			public const int editTextleido = 2131099958;
			
			public const int editUsuario = 2131099769;
			
			public const int faltante = 2131099807;
			
			public const int fechaRendicion = 2131099836;
			
			public const int filtroProveedor = 2131099959;
			
			public const int flashButton = 2131099845;
			
			public const int frente = 2131099960;
			
			public const int gtinActual = 2131099802;
			
			public const int gtinNuevo = 2131099803;
			
			public const int iCambiocodigo = 2131099852;
			
			public const int iComentario = 2131099855;
			
			public const int iEliminar = 2131099871;
			
			public const int iEliminarImagnes = 2131099856;
			
			public const int iFaltantes = 2131099850;
			
			public const int iFiltroProveedor = 2131099865;
			
			public const int iFiltroSector = 2131099863;
			
			public const int iFinalizarMaestro = 2131099867;
			
			public const int iFrenteCategoria = 2131099854;
			
			public const int iLeidos = 2131099849;
			
			public const int iNoEncontrados = 2131099851;
			
			public const int iObservacion = 2131099870;
			
			public const int iPrecioFrenteCuasi = 2131099853;
			
			public const int iProductoIlegible = 2131099868;
			
			public const int iQuitarFiltroProveedor = 2131099866;
			
			public const int iQuitarFiltroSector = 2131099864;
			
			public const int iReenviarInformacion = 2131099861;
			
			public const int iSacarFoto = 2131099862;
			
			public const int iTraerCategorias = 2131099859;
			
			public const int iTraerEncuestas = 2131099860;
			
			public const int iTraerMovimientos1releva = 2131099857;
			
			public const int iTraerMovimientos2releva = 2131099858;
			
			public const int icono = 2131099961;
			
			public const int idPais = 2131099962;
			
			public const int ifoto = 2131099869;
			
			public const int imageItem = 2131099690;
			
			public const int imageVersion = 2131099778;
			
			public const int imageView1 = 2131099669;
			
			public const int imageView75 = 2131099963;
			
			public const int imbLogo = 2131099964;
			
			public const int imgPais = 2131099965;
			
			public const int imgPopinformegenrelevamiento = 2131099966;
			
			public const int imgVersion = 2131099967;
			
			public const int imgsacarFoto = 2131099675;
			
			public const int importe = 2131099672;
			
			public const int importevarios = 2131099826;
			
			public const int informacion = 2131099968;
			
			public const int inputCambioCodigo = 2131099969;
			
			public const int inputDescripcion = 2131099970;
			
			public const int inputGtinActual = 2131099971;
			
			public const int inputMotivo = 2131099972;
			
			public const int inputbusqueda = 2131099973;
			
			public const int inputcantidad = 2131099974;
			
			public const int inputcantidadcategoria = 2131099975;
			
			public const int inputfrente = 2131099976;
			
			public const int inputlote = 2131099977;
			
			public const int inputprecio = 2131099978;
			
			public const int inputvencimiento = 2131099979;
			
			public const int internet_Switch = 2131099980;
			
			public const int itemEnMuestra = 2131099981;
			
			public const int item_touch_helper_previous_elevation = 2131099648;
			
			public const int kmrecorrido = 2131099840;
			
			public const int layout2 = 2131099768;
			
			public const int layout3 = 2131099764;
			
			public const int layoutAcople = 2131099762;
			
			public const int layoutBotones = 2131099751;
			
			public const int layoutCamara = 2131099717;
			
			public const int layoutCuasifaltante = 2131099724;
			
			public const int layoutDescripcion = 2131099763;
			
			public const int layoutFiltro = 2131099761;
			
			public const int layoutFrente = 2131099681;
			
			public const int layoutLote = 2131099733;
			
			public const int layoutPrecio = 2131099719;
			
			public const int layoutVencimiento = 2131099739;
			
			public const int layoutacople = 2131099982;
			
			public const int layoutbotones = 2131099983;
			
			public const int layoutcamara = 2131099984;
			
			public const int layoutcuasifaltante = 2131099985;
			
			public const int layoutdescripcion = 2131099986;
			
			public const int layoutfrente = 2131099987;
			
			public const int layoutlote = 2131099988;
			
			public const int layoutprecio = 2131099989;
			
			public const int layoutscanner = 2131099990;
			
			public const int layoutvencimiento = 2131099991;
			
			public const int lblContadorHasta = 2131099992;
			
			public const int lblCuasifaltante = 2131099993;
			
			public const int lblLocalProveedor = 2131099994;
			
			public const int lblMensaje = 2131099995;
			
			public const int lblMotivoAnterior = 2131099996;
			
			public const int lblcuasifaltante = 2131099725;
			
			public const int lblestado = 2131099834;
			
			public const int lblestadorecorrido = 2131099997;
			
			public const int lblfrente = 2131099730;
			
			public const int lblidenti = 2131099998;
			
			public const int lblimporte = 2131099671;
			
			public const int lblimporterendiciongasto = 2131099999;
			
			public const int lblimportevarios = 2131099825;
			
			public const int lbllote = 2131099734;
			
			public const int lblmensaje = 2131099673;
			
			public const int lblmensajereverpopup = 2131100000;
			
			public const int lblprecio = 2131099720;
			
			public const int lbltituloMensaje = 2131100001;
			
			public const int lblvencimiento = 2131099740;
			
			public const int linearText1 = 2131099691;
			
			public const int listViewRecorridos = 2131100002;
			
			public const int listviewCronogramas = 2131099687;
			
			public const int loginButton = 2131100003;
			
			public const int logout = 2131100004;
			
			public const int lote = 2131100005;
			
			public const int lstRecorridos = 2131099838;
			
			public const int lstTiendas = 2131099837;
			
			public const int mensaje = 2131099801;
			
			public const int mensajefotofmg = 2131100006;
			
			public const int menu_pais = 2131100007;
			
			public const int micono = 2131100008;
			
			public const int mnuActualizar = 2131100009;
			
			public const int mnuCambiarCodigo = 2131100010;
			
			public const int mnuDetalleMuestra = 2131100011;
			
			public const int mnuDireccion = 2131100012;
			
			public const int mnuEncuesta = 2131100013;
			
			public const int mnuFaltante = 2131100014;
			
			public const int mnuFinalizarMuestra = 2131100015;
			
			public const int mnuInicioFin = 2131100016;
			
			public const int mnuNoEncontrado = 2131100017;
			
			public const int mnuPrecioPublicado = 2131100018;
			
			public const int mnuPrecioPublicadoFrenteCategoria = 2131100019;
			
			public const int mnuReasignarMotivos = 2131100020;
			
			public const int mnuRelevamiento1 = 2131100021;
			
			public const int mnuRelevamiento2 = 2131100022;
			
			public const int mnupais = 2131100023;
			
			public const int mnuprecioCategoria = 2131100024;
			
			public const int motivo = 2131099806;
			
			public const int motivoAnterior = 2131099804;
			
			public const int muestrapopup = 2131100025;
			
			public const int observacion = 2131100026;
			
			public const int opciones_prod = 2131100027;
			
			public const int overlayImage = 2131099844;
			
			public const int pais = 2131100028;
			
			public const int password = 2131100029;
			
			public const int pauseButton = 2131099847;
			
			public const int precio = 2131100030;
			
			public const int preview_view = 2131099843;
			
			public const int progressbar = 2131099667;
			
			public const int radioG_Respuestas = 2131100031;
			
			public const int radioGroup1 = 2131100032;
			
			public const int rdSectores = 2131100033;
			
			public const int rdbTotal = 2131099716;
			
			public const int rdgroup = 2131100034;
			
			public const int rendicionGasto_ListView1 = 2131100035;
			
			public const int sInternet = 2131099777;
			
			public const int sWifi = 2131099776;
			
			public const int scroll = 2131099679;
			
			public const int scroll1 = 2131099677;
			
			public const int scrollObservacion = 2131099674;
			
			public const int scruceAuto = 2131100036;
			
			public const int sp = 2131099649;
			
			public const int spCC = 2131099833;
			
			public const int spCambioCodigo = 2131100037;
			
			public const int spCierre = 2131100038;
			
			public const int spCuasifaltante = 2131099729;
			
			public const int spEncuesta = 2131100039;
			
			public const int spFA = 2131099832;
			
			public const int spFinal = 2131100040;
			
			public const int spFrente = 2131099818;
			
			public const int spFrenteCategoria = 2131100041;
			
			public const int spFrenteProducto = 2131099810;
			
			public const int spInformeReleva = 2131100042;
			
			public const int spInputCantidadCuasifaltante = 2131100043;
			
			public const int spInputCantidadFrente = 2131100044;
			
			public const int spInputCantidadLote = 2131100045;
			
			public const int spInputCantidadPrecio = 2131100046;
			
			public const int spInputCantidadVencimiento = 2131100047;
			
			public const int spListado = 2131100048;
			
			public const int spLote = 2131099732;
			
			public const int spNE = 2131099831;
			
			public const int spObservacionGral = 2131100049;
			
			public const int spPR = 2131100050;
			
			public const int spPrecio = 2131099715;
			
			public const int spSR = 2131100051;
			
			public const int spVencimiento = 2131099738;
			
			public const int space = 2131099727;
			
			public const int space1 = 2131099658;
			
			public const int space2 = 2131099765;
			
			public const int spaceCC = 2131099757;
			
			public const int spaceFA = 2131099755;
			
			public const int spaceFinal = 2131099759;
			
			public const int spaceNE = 2131099753;
			
			public const int spaceprecio = 2131099722;
			
			public const int spbtnFrente = 2131099683;
			
			public const int spbtnLote = 2131099736;
			
			public const int spbtnPrecio = 2131099718;
			
			public const int spbtnVencimiento = 2131099742;
			
			public const int spbutton = 2131099745;
			
			public const int spbuttonCambioCodigo = 2131100052;
			
			public const int spbuttonFaltante = 2131100053;
			
			public const int spbuttonNoEncontrado = 2131100054;
			
			public const int spcuasifaltante = 2131100055;
			
			public const int spfaltante = 2131100056;
			
			public const int spfrente = 2131100057;
			
			public const int spinMotivo = 2131100058;
			
			public const int spinTiendaRendicionGasto = 2131100059;
			
			public const int spinner = 2131100060;
			
			public const int splote = 2131099820;
			
			public const int splotes = 2131100061;
			
			public const int spnoencontrado = 2131100062;
			
			public const int spprecio = 2131100063;
			
			public const int spprovedores = 2131100064;
			
			public const int spvencimiento = 2131100065;
			
			public const int subtitulo = 2131099823;
			
			public const int textBottom1 = 2131099694;
			
			public const int textBottom2 = 2131099696;
			
			public const int textBottom3 = 2131099698;
			
			public const int textTop = 2131099692;
			
			public const int textView1 = 2131099693;
			
			public const int textView2 = 2131099695;
			
			public const int textView3 = 2131099697;
			
			public const int textViewcadenaDisplay = 2131100066;
			
			public const int textViewdescripcionDisplay = 2131100067;
			
			public const int textViewordenDisplay = 2131100068;
			
			public const int textViewproductoDisplay = 2131100069;
			
			public const int title = 2131100070;
			
			public const int titulo = 2131099814;
			
			public const int tituloCantidad = 2131099808;
			
			public const int tituloFrenteProducto = 2131099811;
			
			public const int tituloTotal = 2131099650;
			
			public const int titulokm = 2131099839;
			
			public const int titulomotivo = 2131099805;
			
			public const int tvfecha = 2131100071;
			
			public const int txmotivoanterior = 2131100072;
			
			public const int txtCadena = 2131099678;
			
			public const int txtCadena1 = 2131100073;
			
			public const int txtCambioCodigo = 2131099748;
			
			public const int txtCantidad = 2131099682;
			
			public const int txtComentarioZALVITIA = 2131100074;
			
			public const int txtContadorDesde = 2131100075;
			
			public const int txtContadorHasta = 2131100076;
			
			public const int txtCuasifaltante = 2131099726;
			
			public const int txtDesCodEmpre = 2131099798;
			
			public const int txtDescripcion = 2131100077;
			
			public const int txtDesde = 2131100078;
			
			public const int txtEmail = 2131100079;
			
			public const int txtEncuesta = 2131099700;
			
			public const int txtEstado = 2131100080;
			
			public const int txtFaltantes = 2131100081;
			
			public const int txtFecha = 2131100082;
			
			public const int txtFechaLocal1 = 2131100083;
			
			public const int txtFile = 2131100084;
			
			public const int txtFrente = 2131099731;
			
			public const int txtHasta = 2131100085;
			
			public const int txtIdentificador = 2131100086;
			
			public const int txtImporteRendicionGasto = 2131100087;
			
			public const int txtKmRecorridos = 2131100088;
			
			public const int txtLeido = 2131100089;
			
			public const int txtLeidos = 2131100090;
			
			public const int txtLote = 2131099735;
			
			public const int txtMaestro = 2131100091;
			
			public const int txtMediciones = 2131100092;
			
			public const int txtMensaje = 2131100093;
			
			public const int txtMuestra1 = 2131100094;
			
			public const int txtMuestraP = 2131100095;
			
			public const int txtNombApell = 2131100096;
			
			public const int txtNombreArchivo = 2131099670;
			
			public const int txtNroRespuestasPosibles = 2131100097;
			
			public const int txtObservaciones = 2131099799;
			
			public const int txtObservacionesRendiconGasto = 2131099827;
			
			public const int txtOrden = 2131100098;
			
			public const int txtOrdenPregunta = 2131100099;
			
			public const int txtOrdenTotal = 2131100100;
			
			public const int txtOrden_p = 2131100101;
			
			public const int txtPopUpImporteVarios = 2131100102;
			
			public const int txtPopUpObservacion = 2131100103;
			
			public const int txtPorcentaje = 2131100104;
			
			public const int txtPosicion = 2131100105;
			
			public const int txtPrecio = 2131099721;
			
			public const int txtPregunta = 2131099651;
			
			public const int txtProducto = 2131100106;
			
			public const int txtProveedor = 2131099656;
			
			public const int txtREmail = 2131100107;
			
			public const int txtRNombreApellido = 2131100108;
			
			public const int txtRPosicion = 2131100109;
			
			public const int txtRTelefono = 2131100110;
			
			public const int txtRecorrido = 2131100111;
			
			public const int txtRespuestas = 2131099652;
			
			public const int txtTelefono = 2131100112;
			
			public const int txtTotalRespuestas_p = 2131100113;
			
			public const int txtVencimiento = 2131099741;
			
			public const int txtVersion = 2131099779;
			
			public const int txt_encuesta = 2131100114;
			
			public const int txt_mensaje = 2131100115;
			
			public const int txt_mensaje_cierre = 2131100116;
			
			public const int txt_titulo = 2131100117;
			
			public const int txtcadena = 2131099702;
			
			public const int txtcadenaleida = 2131100118;
			
			public const int txtcantidad = 2131100119;
			
			public const int txtcodigoproducto = 2131100120;
			
			public const int txtcontador1 = 2131099659;
			
			public const int txtcontador2 = 2131099661;
			
			public const int txtcontadordesde = 2131099660;
			
			public const int txtcontadorhasta = 2131099662;
			
			public const int txtctdad2 = 2131100121;
			
			public const int txtcuasifaltante = 2131100122;
			
			public const int txtdescripcion = 2131099680;
			
			public const int txtdescripcionproducto = 2131100123;
			
			public const int txtdescripcionsd = 2131100124;
			
			public const int txtfaltantes = 2131099708;
			
			public const int txtfecha = 2131099704;
			
			public const int txtfecharendicion = 2131100125;
			
			public const int txtfmginfor_cadenavisita_pop = 2131100126;
			
			public const int txtfmginfor_faltantes_pop = 2131100127;
			
			public const int txtfmginfor_fecha_pop = 2131100128;
			
			public const int txtfmginfor_idmuestra_pop = 2131100129;
			
			public const int txtfmginfor_leidos_pop = 2131100130;
			
			public const int txtfmginfor_mediciones_pop = 2131100131;
			
			public const int txtfmginfor_zalvitia_pop = 2131100132;
			
			public const int txtfrente = 2131100133;
			
			public const int txtgtin = 2131100134;
			
			public const int txtidentificador = 2131099664;
			
			public const int txtinforme_relevamiento = 2131100135;
			
			public const int txtinfrele = 2131100136;
			
			public const int txtkm = 2131100137;
			
			public const int txtlecturafrente = 2131100138;
			
			public const int txtlecturalote = 2131100139;
			
			public const int txtlecturaprecio = 2131100140;
			
			public const int txtlecturavencimiento = 2131100141;
			
			public const int txtleido = 2131099685;
			
			public const int txtleidos = 2131099707;
			
			public const int txtlote = 2131100142;
			
			public const int txtmediciones = 2131099706;
			
			public const int txtmuestra = 2131099703;
			
			public const int txtorden = 2131099663;
			
			public const int txtordenDisplay = 2131100143;
			
			public const int txtporcentaje = 2131099709;
			
			public const int txtprecio = 2131100144;
			
			public const int txtproducto = 2131099746;
			
			public const int txtrecorrido = 2131099830;
			
			public const int txtsbusqueda = 2131100145;
			
			public const int txtvencimiento = 2131100146;
			
			public const int username = 2131100147;
			
			public const int vencimiento = 2131100148;
			
			public const int webkit = 2131099668;
			
			public const int widget28 = 2131099686;
			
			public const int widget29 = 2131099689;
			
			public const int widget39 = 2131099829;
			
			public const int wifi_Switch = 2131100149;
			
			public const int zoomButton = 2131099846;
		}
		
		public class Layout
		{
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
			public const int ActualizarVersion = 2130903040;
			
			public const int adapter_detrecorridos = 2130903090;
			
			public const int Bitacora = 2130903041;
			
			public const int Bitacora_TC25 = 2130903042;
			
			public const int Browser = 2130903043;
			
			public const int CantidadImagenesRendicionGasto = 2130903044;
			
			public const int CapturaFoto = 2130903045;
			
			public const int CapturaFoto_TC25 = 2130903046;
			
			public const int Categoria = 2130903047;
			
			public const int Categoria_TC25 = 2130903048;
			
			public const int comentariofmg = 2130903091;
			
			public const int Cronograma = 2130903049;
			
			public const int Cronograma_Hijo = 2130903050;
			
			public const int custom_layout_observacionfotoitem = 2130903092;
			
			public const int custom_popup_confirmacion = 2130903093;
			
			public const int DetalleCronograma = 2130903094;
			
			public const int DetalleRendicionGasto_Layout = 2130903095;
			
			public const int DialogoConSiMaestro = 2130903096;
			
			public const int DialogoEncuesta = 2130903097;
			
			public const int DialogoRadioBtn = 2130903098;
			
			public const int dialogresult_frentehabilitado = 2130903099;
			
			public const int Encuesta = 2130903051;
			
			public const int Encuesta_TC25 = 2130903052;
			
			public const int FaltanteGOSA = 2130903100;
			
			public const int frmEncuesta = 2130903101;
			
			public const int frmInformeRelevamiento = 2130903102;
			
			public const int Infoencuesta = 2130903103;
			
			public const int InformeRelevamiento = 2130903053;
			
			public const int InformeRelevamiento_TC25 = 2130903054;
			
			public const int informerelevamientocreate = 2130903104;
			
			public const int InicializarTablas = 2130903055;
			
			public const int LayoutAlert = 2130903105;
			
			public const int LayoutAlertCierre = 2130903106;
			
			public const int LayoutItemCronograma = 2130903107;
			
			public const int LayoutListadoSurtido = 2130903108;
			
			public const int ListadoSurtido = 2130903056;
			
			public const int ListadoSurtido_TC25 = 2130903057;
			
			public const int ListadosurtidoMenuRelevador_2 = 2130903109;
			
			public const int Login = 2130903058;
			
			public const int LoginLayout = 2130903110;
			
			public const int Main = 2130903059;
			
			public const int main = 2130903111;
			
			public const int Main75 = 2130903112;
			
			public const int MenuPpal = 2130903060;
			
			public const int MenuPpalRALLEVAN = 2130903061;
			
			public const int MenuPpalRalleVan = 2130903113;
			
			public const int Observacion_Gral = 2130903114;
			
			public const int Observacion_gral_tc25 = 2130903115;
			
			public const int ObservacionGral = 2130903062;
			
			public const int ObservacionGral_TC25 = 2130903063;
			
			public const int PopUp2Releva = 2130903064;
			
			public const int popup_busqueda = 2130903116;
			
			public const int PopUp_CambioCodigo = 2130903065;
			
			public const int popup_confirmacionnew = 2130903117;
			
			public const int popup_cuasifaltante = 2130903118;
			
			public const int popup_datos = 2130903119;
			
			public const int popup_descategoria = 2130903120;
			
			public const int Popup_EliminarTicketRendicionGasto_Layout = 2130903121;
			
			public const int PopUp_Faltante = 2130903066;
			
			public const int popup_faltante = 2130903122;
			
			public const int popup_frente = 2130903123;
			
			public const int popup_lotesvenci = 2130903124;
			
			public const int PopUp_Muestra_Finalizada = 2130903125;
			
			public const int popup_precios = 2130903126;
			
			public const int popup_proveedores = 2130903127;
			
			public const int popup_sectores = 2130903128;
			
			public const int popup_venci = 2130903129;
			
			public const int PopUpBusqueda = 2130903067;
			
			public const int PopUpCantidad = 2130903068;
			
			public const int PopUpConfirmacionInformacionRelevamiento = 2130903130;
			
			public const int PopUpControlCierre = 2130903069;
			
			public const int PopUpCuasifaltante = 2130903070;
			
			public const int PopUpCuasifaltantePrecioFrente = 2130903131;
			
			public const int PopUpCuasiFrenPrec = 2130903071;
			
			public const int PopUpEliminarImagenes = 2130903072;
			
			public const int PopUpEliminarTicket = 2130903073;
			
			public const int PopUpFiltroProveedor = 2130903132;
			
			public const int PopUpFinalizado = 2130903074;
			
			public const int PopUpFrente = 2130903133;
			
			public const int PopUpFrenteProducto = 2130903075;
			
			public const int PopUpFrenteProductoR1 = 2130903134;
			
			public const int PopUpFrentexCategoria = 2130903135;
			
			public const int PopUpListado = 2130903136;
			
			public const int PopUpListadoSector = 2130903137;
			
			public const int PopUpLote = 2130903076;
			
			public const int PopUpMotivo = 2130903138;
			
			public const int PopupObservacion = 2130903139;
			
			public const int PopUpObservaciones = 2130903077;
			
			public const int PopUpObservacionesRendicionGasto = 2130903078;
			
			public const int PopupObservacionGasto_Layout = 2130903140;
			
			public const int PopUpObservacionGral = 2130903079;
			
			public const int PopUpPrecio = 2130903080;
			
			public const int PopUpRendicionGasto = 2130903081;
			
			public const int PopUpSectores = 2130903082;
			
			public const int PopUpVencimiento = 2130903083;
			
			public const int rallevan = 2130903141;
			
			public const int Recorridos_Hijo = 2130903084;
			
			public const int relevacategoria = 2130903142;
			
			public const int relevacategoria_tc25 = 2130903143;
			
			public const int Relevamiento1 = 2130903144;
			
			public const int Relevamiento_1 = 2130903085;
			
			public const int Relevamiento_1_TC25 = 2130903086;
			
			public const int rendiciongasto_activity = 2130903145;
			
			public const int RendicionGastos = 2130903087;
			
			public const int RendicionGastos_TC25 = 2130903088;
			
			public const int scanner = 2130903089;
			
			public const int TablasBorrarRalleVan = 2130903146;
			
			public const int YesOrNoDialogLayout = 2130903147;
		}
		
		public class Menu
		{
			
			static Menu()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu()
			{
			}
			public const int bandera_menu = 2131361798;
			
			public const int Banderas = 2131361792;
			
			public const int context = 2131361799;
			
			public const int item = 2131361793;
			
			public const int itemInforme = 2131361794;
			
			public const int ItemOpciones = 2131361795;
			
			public const int itemRelevamiento = 2131361796;
			
			public const int ItemRendicion = 2131361797;
			
			public const int logout_menu = 2131361800;
			
			public const int maestrolist_menu = 2131361801;
			
			public const int main = 2131361802;
			
			public const int menu = 2131361803;
			
			public const int menu_opciones_home = 2131361804;
			
			public const int menu_root = 2131361805;
			
			public const int menuEnMuestra = 2131361806;
			
			public const int menufmgosa = 2131361807;
			
			public const int menuIzquierda = 2131361808;
			
			public const int MenuMaestrosSectoresCarga = 2131361809;
			
			public const int MenuRendicionGasto_popup = 2131361810;
			
			public const int MenuTienda = 2131361811;
			
			public const int popup_menu = 2131361812;
			
			public const int popup_menu_sectores = 2131361813;
			
			public const int popupemnu = 2131361814;
			
			public const int popuplistado = 2131361815;
			
			public const int popupMenu = 2131361816;
			
			public const int popupmenu = 2131361817;
		}
		
		public class Raw
		{
			
			static Raw()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Raw()
			{
			}
			public const int scanner_beep = 2130968576;
		}
		
		public class String
		{
			
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
			public const int app_name = 2131165185;
			
			public const int library_name = 2131165184;
		}
		
		public class Style
		{
			
			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style()
			{
			}
			public const int mySpinnerItemStyle = 2131296256;
		}
		
		public class Styleable
		{
			
			static Styleable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable()
			{
			}
			public static int[] RecyclerView = new int[] {
				16842948,
				16842993,
				2130771968,
				2130771969,
				2130771970,
				2130771971};
			public const int RecyclerView_android_descendantFocusability = 1;
			
			public const int RecyclerView_android_orientation = 0;
			
			public const int RecyclerView_layoutManager = 2;
			
			public const int RecyclerView_reverseLayout = 4;
			
			public const int RecyclerView_spanCount = 3;
			
			public const int RecyclerView_stackFromEnd = 5;
		}
	}
}
#pragma warning restore 1591
