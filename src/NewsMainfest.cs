/*
 * Holds a list of news items together with the time of the last request, as plain settable
 * properties.
 */
using System;
using System.Collections.Generic;

namespace InternetOrder
{
    public class NewsMainfest
    {
        public List<NewsInfo> News { get; set; }
        public DateTime LastRequest { get; set; }
    }
}
