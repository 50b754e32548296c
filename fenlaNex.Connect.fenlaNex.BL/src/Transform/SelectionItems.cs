/*
 * Immutable items for the choices a selection answer offers, each holding an id and a display
 * name; ToString returns Name, so anything that formats an item shows its name.
 */
namespace fenlaNex.Connect.fenlaNex.BL.Transform
{
    /// <summary>A sender (practice) the server offers for an order, with its doctors.</summary>
    public class Sender
    {
        public Sender(string id, string name, Doctor[] doctors)
        {
            Id = id;
            Name = name;
            // A null doctor array becomes an empty one, so Doctors is never null.
            Doctors = doctors ?? new Doctor[0];
        }

        public string Id { get; }

        public string Name { get; }

        public Doctor[] Doctors { get; }

        public override string ToString() => Name;
    }

    public class Doctor
    {
        public Doctor(string id, string name)
        {
            Id = id;
            Name = name;
        }

        public string Id { get; }

        public string Name { get; }

        public override string ToString() => Name;
    }

    /// <summary>An open order the server offers for selection.</summary>
    public class Order
    {
        public Order(string id, string name)
        {
            Id = id;
            Name = name;
        }

        public string Id { get; }

        public string Name { get; }

        public override string ToString() => Name;
    }
}
