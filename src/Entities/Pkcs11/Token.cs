/*
 * Describes one Pkcs11Interop slot with manufacturer, model, serial number and label strings. Only
 * the slot is required: the constructor throws on a null slot but takes the strings unchecked.
 */
using Net.Pkcs11Interop.HighLevelAPI;
using System;

namespace Lanlefen.Plugin.Entities.Pkcs11
{
    public class Token
    {
        public ISlot Slot;

        public string ManufacturerId { get; set; }

        public string Model { get; set; }

        public string SerialNumber { get; set; }

        public string Label { get; set; }

        public Token(ISlot slot, string manufacturerId, string model, string serialNumber, string label)
        {
            if (slot == null)
                throw new ArgumentNullException("slot");

            Slot = slot;
            ManufacturerId = manufacturerId;
            Model = model;
            SerialNumber = serialNumber;
            Label = label;
        }
    }
}
