/*
 * Describes how to locate an item in a Variant list: by index, by id or by name (each of the last
 * two with an extra index), or as the last item. Instances come only from the static factories,
 * each of which sets a flag value together with the fields that flag uses.
 */
namespace Pr22.Util
{
    public class VariantPos
    {
        private enum vpFlags
        {
            ByIndex        = 2,
            ById           = 1,
                ByIndexAndId = ByIndex | ById,

            ByOrderAndId   = 4,

            ByName         = 8,
                ByIndexAndName = ByIndex | ByName,

            ByOrderAndName = 32,
            Append         = 256,
            Last           = 512
        }

        internal int     flags;
        internal int     ix;
        internal int     id;
        internal string  name;
        
        private VariantPos( )
        {
            flags = 0;
            ix    = 0;
            id    = 0;
            name  = null;
        }
        private VariantPos( int _flags, int _ix, int _id, string _name )
        {
            flags = _flags;
            ix    = _ix;
            id    = _id;
            name  = _name;
        }

        public static VariantPos ByIndex( int ix )
        {
            return new VariantPos( (int)vpFlags.ByIndex, ix, 0, null );
        }
        public static VariantPos ById( int id )
        {
            return VariantPos.ById( id, 0 );
        }
        /// <summary>
        /// Both id overloads use the ByOrderAndId flag with ix as the index, so ById(7) equals
        /// ById(7, 0). Name lookups follow the same pattern.
        /// </summary>
        public static VariantPos ById( int id, int ix )
        {
            return new VariantPos( (int)vpFlags.ByOrderAndId, ix, id, null );
        }

        public static VariantPos ByName( string name )
        {
            return VariantPos.ByName( name, 0 );
        }
        public static VariantPos ByName( string name, int ix )
        {
            return new VariantPos( (int)vpFlags.ByOrderAndName, ix, 0, name );
        }

        public static VariantPos Last {
            get {
                return new VariantPos( (int)vpFlags.Last, 0, 0, null );
            }
        }

        /// <summary>
        /// This getter changes the instance it is called on and returns it, so the Append flag
        /// stays on that object for every later use. Last, by contrast, returns a new instance on
        /// each read.
        /// </summary>
        public VariantPos Append {
            get {
                this.flags |= (int)vpFlags.Append;
                return this;
            }
        }
    }

}
