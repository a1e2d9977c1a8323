/*
 * Carries a day count together with a price date; the class does not derive from EventArgs.
 */
using System;

namespace InternetOrder {
    public class ElapsedOldPriceArgs {
        public int           Day;
        public DateTime      PriceDate;
        public ElapsedOldPriceArgs(int day, DateTime priceDate){
            Day       = day;
            PriceDate = priceDate;
        }
    }
}
