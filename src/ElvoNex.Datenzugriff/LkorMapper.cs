/*
 * Computes a customer's loyalty point balance with one aggregate SQL query and wraps it in a new
 * Lkor object instead of loading a stored row.
 */
using System;
using System.Data;
using System.Globalization;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class LkorMapper : DatenMapperBasis<Lkor>, ILkorMapper
    {
        /// <summary>
        /// Der Stand der Treuepunkte des Kunden: die Summe seiner Buchungen, auch als <see cref="Lkor.BestehendePunkte"/>.
        /// </summary>
        public Lkor HoleTreuepunkteFuer(ServerParameter parameter, int keyKund)
        {
            var sqlParameter = new[] { Ausfuehrer.ErzeugeParameter("@mandant", parameter.Mandant), Ausfuehrer.ErzeugeParameter("@kunde", keyKund) };
            // ISNULL turns the NULL that SUM yields over no rows into 0, so a customer without
            // bookings gets 0 instead of a failing conversion.
            var punkte = Convert.ToDecimal(Ausfuehrer.ErmittleWertAusStatement(parameter,
                "SELECT ISNULL(SUM(lkor_punkte), 0) FROM dbo.lkor WITH (NOLOCK) WHERE lkor_mandant = @mandant AND lkor_key_kund = @kunde",
                sqlParameter, CommandType.Text), CultureInfo.InvariantCulture);
            // The object is built in memory and marked Original rather than Neu; lkor_punkte and
            // BestehendePunkte start with the same total.
            return new Lkor { lkor_mandant = parameter.Mandant, lkor_key_kund = keyKund, lkor_punkte = punkte, BestehendePunkte = punkte, Status = ElementStatus.Original };
        }
    }
}
