/*
 * Flags enum of diagnostic event kinds; the bits combine, so Warning | Error is 6.
 */
using System;

namespace LanraVia.Diagnose
{
    [Flags]
    public enum EventType{None=0, Info=1, Warning=2, Error=4, Auto=32 }

}
