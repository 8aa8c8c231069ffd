/*
 * Holds a run log as an S+ structure: two arrays of 51 ASCII strings, one for entry text and one
 * for event stamps, plus an Index counter. The constructor allocates every string with a fixed
 * capacity and passes each the Owner from the base, so callers write into ready slots without
 * allocating.
 */
using System;
using Crestron.Logos.SplusObjects;
using Crestron.Logos.SplusLibrary;

namespace UserModule_RUNLOG_V3_3
{
    [Crestron.Logos.SplusObjects.SplusStructAttribute(-1, true, false)]
    public class RunLogState : Crestron.Logos.SplusObjects.SplusStructureBase
    {
        
        [Crestron.Logos.SplusObjects.SplusStructAttribute(0, false, false)]
        
        
        public Crestron.Logos.SplusObjects.CrestronString [] TEXT;
        [Crestron.Logos.SplusObjects.SplusStructAttribute(1, false, false)]
        
        
        public ushort Index = 0;
        [Crestron.Logos.SplusObjects.SplusStructAttribute(2, false, false)]
        
        
        public Crestron.Logos.SplusObjects.CrestronString [] EVENT_STAMP;
        
        public RunLogState( SplusObject __caller__ , bool bIsStructureVolatile ) : base( __caller__, bIsStructureVolatile )
        {
            
            
            // There are 51 slots, indices 0 through 50, and each text slot holds up to 256
            // characters.
            TEXT  = new Crestron.Logos.SplusObjects.CrestronString[ 51 ];
            for( uint i = 0; i < 51; i++ )
                TEXT [i] = new Crestron.Logos.SplusObjects.CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 256, Owner );
            
            // Stamp slots match the text array's 51 entries but are capped at 32 characters.
            EVENT_STAMP  = new Crestron.Logos.SplusObjects.CrestronString[ 51 ];
            for( uint i = 0; i < 51; i++ )
                EVENT_STAMP [i] = new Crestron.Logos.SplusObjects.CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 32, Owner );
            
            
            
        }
        
    }
    
}
