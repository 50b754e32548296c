/*
 * Builders for task descriptions. FreerunTask picks one of two fixed modes. EngineTask and
 * ECardTask build signed integer lists in which a positive entry asks for an item and a negative
 * entry removes it. ECardReader.StartRead, for instance, walks Files and writes a minus sign for
 * each negative id. Add and Del return the same instance, so calls can be chained.
 */
namespace Pr22.Task
{
    public class FreerunTask
    {
        internal int task;

        /// <summary>
        /// The constructor is private, so LiveStream and Detection are the only ways to obtain an
        /// instance.
        /// </summary>
        private FreerunTask()
        {
        }
        private FreerunTask SetTask( int task )
        {
            this.task = task;
            return this;
        }

        public static FreerunTask LiveStream()
        {
            return (new FreerunTask()).SetTask( (int)Prins.PDM.TASK.STREAM );
        }
        public static FreerunTask Detection()
        {
            return (new FreerunTask()).SetTask( (int)Prins.PDM.TASK.DETECT );
        }
    }

    public class EngineTask
    {
        internal System.Collections.Generic.List<int> Fields;

        public EngineTask()
        {
            Fields = new System.Collections.Generic.List<int>();
        }
        public EngineTask Add( Pr22.Processing.FieldSource group, Pr22.Processing.FieldId id )
        {
            return Add( new Pr22.Processing.FieldReference( group, id ) );
        }
        public EngineTask Add( Pr22.Processing.FieldReference field )
        {
            // A code of 0 clears the earlier entries and is then added itself, leaving it as the
            // only entry. Other codes are appended without any duplicate check.
            if ( field.Code == 0 )
            {
                Fields.Clear();
            }

            Fields.Add( field.Code );

            return this;
        }

        public EngineTask Del( Pr22.Processing.FieldSource group, Pr22.Processing.FieldId id )
        {
            return Del( new Pr22.Processing.FieldReference( group, id ) );
        }
        public EngineTask Del( Pr22.Processing.FieldReference field )
        {
            // Del with code 0 clears the list and adds nothing, unlike Add. Any other code is
            // appended negated rather than removing an earlier entry, so code 5 becomes -5.
            if ( field.Code == 0 )
            {
                Fields.Clear();
            }
            else
            {
                Fields.Add( -field.Code );
            }

            return this;
        }

    }

    public class ECardTask
    {
        private Pr22.ECardHandling.AuthLevel _SecurityLevel;
        internal System.Collections.Generic.List<int> Files;

        public ECardTask()
        {
            Files = new System.Collections.Generic.List<int>();
        }
        public ECardTask Add( Pr22.ECardHandling.File file )
        {
            // The All id wipes earlier entries and then becomes the first entry of the new list.
            if ( file.Id == (int)Pr22.ECardHandling.File.Known.All )
            {
                Files.Clear();
            }
            Files.Add( file.Id );
            return this;
        }
        /// <summary>
        /// Each element goes through the single-file Add, so an All element in the middle discards
        /// the ids before it.
        /// </summary>
        public ECardTask Add( Pr22.ECardHandling.File[] files )
        {
            for ( int ix = 0; ix < files.Length; ix++ )
            {
                Add( files[ix] );
            }
            return this;
        }
        public ECardTask Del( Pr22.ECardHandling.File file )
        {
            if ( file.Id == (int)Pr22.ECardHandling.File.Known.All )
            {
                Files.Clear();
            }
            else
            {
                // An id of 12 is stored as -12, which StartRead later writes with a leading minus.
                Files.Add( -file.Id );
            }
            return this;
        }
        public Pr22.ECardHandling.AuthLevel AuthLevel
        {
            get
            {
                return _SecurityLevel;
            }
            set
            {
                _SecurityLevel = value;
            }
        }
    }
}
