/*
 * Plain data holder with public fields and no behaviour: a byte port, a result, a byte short
 * address and a 32-bit unsigned random address.
 */
using System;
using DaliCommunication;

namespace Common.FindUnits
{
    // Diese Sammlung dient dem Autoadressieren 
    // wird aus den Protokollmeldungen von Dali gefüllt
    public class AddressingResultEntry
    {
        public byte port;
        // Protokollmeldung
        public TypeAddressingResult result;
        // der gesetzte Kurzadresswert
        public byte shortAddress;
        public UInt32 randomAddress;
    }
}
