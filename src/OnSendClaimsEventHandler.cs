/*
 * Event handler shape that returns a bool, unlike EventHandler.
 */
using System;

namespace InternetOrder
{
    public delegate bool OnSendClaimsEventHandler(object sender, EventArgs e);
}
