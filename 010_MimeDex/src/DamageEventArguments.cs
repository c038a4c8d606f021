/*
 * Event data holding truck, trailer and cargo damage as whole numbers.
 */
using System;

namespace MimeDex
{
    public class DamageEventArguments : EventArgs
    {
        public int TruckDamage { get; set; }
        public int TrailerDamage { get; set; }
        public int CargoDamage { get; set; }
    }
}
