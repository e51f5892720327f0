/*
 * SQLite-net row for one product line of a sample, identified by campaign, sample, chain, local
 * and EAN code, carrying product and category data, stock and order figures, and the status of
 * each check on it. Nearly every field is text, including figures such as Stock, Precio and
 * Frente, so arithmetic or numeric sorting on them needs parsing first.
 */
using SQLite;

namespace com.dalviren.consumomasivo.Entidades
{
    public class EntidadMovimientos
    {
        /// <summary>
        /// _Id is the autoincrement key, and IdRenglon is a separate integer that nothing here
        /// keeps unique.
        /// </summary>
        [PrimaryKey, AutoIncrement, Column("_Id")]
        public int _Id { get; set; }
        public int IdRenglon { get; set; }
        public string Campania { get; set; }
        public string IdMuestra { get; set; }
        public string IdCadena { get; set; }
        public string NumLocal { get; set; }
        /// <summary>
        /// FechaRelgs1 and LecturaHora are strings, so they order as text, not as dates or times.
        /// </summary>
        public string FechaRelgs1 { get; set; }
        public string CodigoEan { get; set; }
        public string Descripcion { get; set; }
        public string Marca { get; set; }
        public string IdSubmotivo { get; set; }
        public string IdMotCadena { get; set; }
        public string IdMotProv { get; set; }
        public string IdValido { get; set; }
        public string CodEmpre { get; set; }
        public string Estado { get; set; }
        public string Quiebre { get; set; }
        public string Lectura { get; set; }
        public string LecturaHora { get; set; }
        public string Cat1 { get; set; }
        public string Cat2 { get; set; }
        public string Familia { get; set; }
        public string SubFamilia { get; set; }
        public string Stock { get; set; }
        public string StockCd { get; set; }
        public string Pedido { get; set; }
        public string Transito { get; set; }
        public string Cat3 { get; set; }
        public string SubCat3 { get; set; }
        public string Categoria { get; set; }
        public string Ec { get; set; }
        public string Rol { get; set; }
        public string Entrega { get; set; }
        public string CantSugerida { get; set; }
        public string PedidoCd { get; set; }
        public string PedidoProv { get; set; }
        public string Mp { get; set; }
        public string Imagen { get; set; }
        public string IdUSer { get; set; }
        /// <summary>
        /// Orden and SubOrden are integers, so they sort numerically, unlike the text fields around
        /// them.
        /// </summary>
        public int Orden { get; set; }
        public int SubOrden { get; set; }
        public string Precio { get; set; }
        public string Frente { get; set; }
        public string CuasifaltanteRelevado { get; set; }
        public string CambioCodigo { get; set; }
        /// <summary>
        /// Each Estado* field holds one check's status as free text, and nothing here restricts its
        /// values.
        /// </summary>
        public string EstadoLectura { get; set; }
        public string EstadoPrecio { get; set; }
        public string EstadoFrenteProducto { get; set; }
        public string EstadoCuasifaltante { get; set; }
        /// <summary>
        /// CuasifaltanteSeteado is an int, so a new object starts at 0, while the string fields
        /// start as null.
        /// </summary>
        public int CuasifaltanteSeteado { get; set; }
        public string Sector { get; set; }
        public string Releva { get; set; }
        public string Contador { get; set; }
        public string EstadoVencimiento { get; set; }
        public string EstadoLote { get; set; }
        public string Vencimiento { get; set; }
        public string Lote { get; set; }
        public string PLU { get; set; }
        public string checkMultiMotivo { get; set; }
    }
}
