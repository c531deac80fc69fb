using System;

namespace GlobaleDefinitionen.Extensions
{
    public static class DatumErweiterungen
    {
        public static DateTime SetzeZeitAufTagesAnfang(this DateTime datum)
        {
            return datum.Date;
        }

        /// <summary>
        /// Der letzte Zeitpunkt des Tages, den eine datetime-Spalte von SQL Server fasst (23:59:59.997).
        /// </summary>
        public static DateTime SetzeZeitAufTagesEnde(this DateTime datum)
        {
            return datum.Date.AddDays(1).AddMilliseconds(-3);
        }
    }
}
