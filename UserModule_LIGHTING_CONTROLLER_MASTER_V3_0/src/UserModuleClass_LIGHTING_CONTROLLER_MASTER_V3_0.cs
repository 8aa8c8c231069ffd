/*
 * Keeps on/off and level state for six lighting zones on two channels, a main one and an IR one,
 * and drives per-zone feedback and level outputs from that state. Each input event runs a handler
 * that changes the shared group flags and the per-zone arrays, then calls UPDATE_FEEDBACK and
 * UPDATE_LEVEL to push the state out; slider handlers call only UPDATE_LEVEL. Most handlers that
 * switch something on in one channel clear the matching entries of the other. Every handler uses
 * the field J as its loop counter, and every zone array is indexed 1 to 6. LogosSplusInitialize
 * builds the signals and attaches the handlers, and FunctionMain clears the group flags once
 * initialization completes.
 */
using System;
using Crestron.SimplSharp;
using Crestron.SimplSharpPro;
using Crestron.SimplSharpPro.CrestronThread;
using Crestron.SimplSharpPro.DeviceSupport;
using Crestron.SimplSharpPro.Diagnostics;
using Crestron.SimplSharpPro.GeneralIO;

using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;

namespace UserModule_LIGHTING_CONTROLLER_MASTER_V3_0
{
    /// <summary>
    /// Module object. Its state lives in instance fields and is changed only by the input handlers
    /// attached in LogosSplusInitialize.
    /// </summary>
    public class UserModuleClass_LIGHTING_CONTROLLER_MASTER_V3_0 : SplusObject
    {
        /// <summary>
        /// Static, so one instance is shared by every module object of this class rather than one
        /// per object.
        /// </summary>
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
         /// <summary>
         /// Wraps the library event so its bool results come back as 1 or 0, the integer form the
         /// rest of this class tests with.
         /// </summary>
         public class __CEvent__ : CEvent
         {
             public __CEvent__() {}
             public void Close() { base.Close(); }
             public int Reset() { return base.Reset() ? 1 : 0; }
             public int Set() { return base.Set() ? 1 : 0; }
             public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
         }
         /// <summary>
         /// Same 1-or-0 conversion as __CEvent__, applied to the mutex wait result.
         /// </summary>
         public class __CMutex__ : CMutex
         {
             public __CMutex__() {}
             public void Close() { base.Close(); }
             public void ReleaseMutex() { base.ReleaseMutex(); }
             public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
         }
         /// <summary>
         /// Returns 1 for a null reference and 0 otherwise, giving an integer rather than a bool.
         /// </summary>
         public int IsNull( object obj ) { return (obj == null) ? 1 : 0; }
         /// <summary>
         /// Structure handed to the runtime as NVRAM at the end of LogosSplusInitialize; it
         /// declares no fields, so nothing is stored in it.
         /// </summary>
         [SplusStructAttribute(-1, true, false)]
        public class SplusNVRAM : SplusStructureBase
        {
        
            public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
            
            
        };
        
        /// <summary>
        /// Signal numbers for digital inputs. Single inputs take 0 to 8; the six-element arrays
        /// take a run starting at their base, so LIGHT_SWITCH_TOGGLE uses 9 to 14 and ZONE_ENABLED
        /// uses 15 to 20.
        /// </summary>
        const uint LIGHT_SYNC__DigitalInput__ = 0;
        const uint LIGHT_TOGGLE__DigitalInput__ = 1;
        const uint IR_LIGHT_TOGGLE__DigitalInput__ = 2;
        const uint GLOBAL_ON__DigitalInput__ = 3;
        const uint GLOBAL_OFF__DigitalInput__ = 4;
        const uint GLOBAL_TOGGLE__DigitalInput__ = 5;
        const uint IR_GLOBAL_ON__DigitalInput__ = 6;
        const uint IR_GLOBAL_OFF__DigitalInput__ = 7;
        const uint IR_GLOBAL_TOGGLE__DigitalInput__ = 8;
        /// <summary>
        /// Analog input numbers form their own sequence from 0 to 3, separate from the digital
        /// input numbers.
        /// </summary>
        const uint LOCAL_SLIDER_LEVEL__AnalogSerialInput__ = 0;
        const uint GLOBAL_SLIDER_LEVEL__AnalogSerialInput__ = 1;
        const uint LIGHT_SWITCH_TOGGLE__DigitalInput__ = 9;
        const uint ZONE_ENABLED__DigitalInput__ = 15;
        const uint IR_LOCAL_SLIDER_LEVEL__AnalogSerialInput__ = 2;
        const uint IR_GLOBAL_SLIDER_LEVEL__AnalogSerialInput__ = 3;
        /// <summary>
        /// Digital output numbers: the four group outputs use 0 to 3, and each six-zone array
        /// starts at its base, e.g. LIGHT_OFF_FB base 10 gives zone 1 on 10 and zone 6 on 15.
        /// </summary>
        const uint LIGHT_ON_GEN__DigitalOutput__ = 0;
        const uint IR_LIGHT_ON_GEN__DigitalOutput__ = 1;
        const uint LIGHT_ON_GLOBAL__DigitalOutput__ = 2;
        const uint IR_LIGHT_ON_GLOBAL__DigitalOutput__ = 3;
        const uint LIGHT_ON_FB__DigitalOutput__ = 4;
        const uint LIGHT_OFF_FB__DigitalOutput__ = 10;
        const uint IR_LIGHT_ON_FB__DigitalOutput__ = 16;
        const uint IR_LIGHT_OFF_FB__DigitalOutput__ = 22;
        /// <summary>
        /// Analog outputs: main-channel levels use 0 to 5 and IR-channel levels use 6 to 11.
        /// </summary>
        const uint LIGHT_LEVEL_OUT__AnalogSerialOutput__ = 0;
        const uint IR_LIGHT_LEVEL_OUT__AnalogSerialOutput__ = 6;
        
        DigitalInput LIGHT_SYNC;
        DigitalInput LIGHT_TOGGLE;
        DigitalInput IR_LIGHT_TOGGLE;
        DigitalInput GLOBAL_ON;
        DigitalInput GLOBAL_OFF;
        DigitalInput GLOBAL_TOGGLE;
        DigitalInput IR_GLOBAL_ON;
        DigitalInput IR_GLOBAL_OFF;
        DigitalInput IR_GLOBAL_TOGGLE;
        AnalogInput LOCAL_SLIDER_LEVEL;
        AnalogInput GLOBAL_SLIDER_LEVEL;
        InOutArray<DigitalInput> LIGHT_SWITCH_TOGGLE;
        InOutArray<DigitalInput> ZONE_ENABLED;
        AnalogInput IR_LOCAL_SLIDER_LEVEL;
        AnalogInput IR_GLOBAL_SLIDER_LEVEL;
        DigitalOutput LIGHT_ON_GEN;
        DigitalOutput IR_LIGHT_ON_GEN;
        DigitalOutput LIGHT_ON_GLOBAL;
        DigitalOutput IR_LIGHT_ON_GLOBAL;
        InOutArray<DigitalOutput> LIGHT_ON_FB;
        InOutArray<DigitalOutput> LIGHT_OFF_FB;
        InOutArray<DigitalOutput> IR_LIGHT_ON_FB;
        InOutArray<DigitalOutput> IR_LIGHT_OFF_FB;
        InOutArray<AnalogOutput> LIGHT_LEVEL_OUT;
        InOutArray<AnalogOutput> IR_LIGHT_LEVEL_OUT;
        /// <summary>
        /// Group flag for the main channel. It and IRONG hold 0 or 1 and are never both 1 after any
        /// handler, because each path that sets one to 1 clears the other.
        /// </summary>
        ushort LIGHTONG = 0;
        ushort IRONG = 0;
        /// <summary>
        /// Per-zone state arrays are allocated with 7 entries and read at indices 1 to 6 only;
        /// index 0 stays unused so zone numbers match array indices directly.
        /// </summary>
        ushort [] LIGHTSON;
        ushort [] IRON;
        /// <summary>
        /// Stored levels per zone. They are copied to the outputs only by UPDATE_LEVEL, and only
        /// while the matching group flag is set.
        /// </summary>
        ushort [] LEVEL;
        ushort [] IRLEVEL;
        /// <summary>
        /// Loop counter shared by every handler and both update helpers. Each helper resets it to
        /// 1, so a helper must never be called from inside a loop over J.
        /// </summary>
        ushort J = 0;
        /// <summary>
        /// GLOBAL and IRGLOBAL are set only by the two toggle handlers; the ON/OFF handlers leave
        /// them as they are.
        /// </summary>
        ushort GLOBAL = 0;
        ushort IRGLOBAL = 0;
        /// <summary>
        /// Copy of ZONE_ENABLED values written by ZONE_ENABLED_OnPush_0; the zone loops read
        /// ZONE_ENABLED directly rather than this array.
        /// </summary>
        ushort [] ZONEENABLED_V;
        SplusNVRAM _SplusNVRAM = null;
        /// <summary>
        /// Runs when any ZONE_ENABLED element goes high. The same method is attached to all six
        /// elements, and GetLastModifiedArrayIndex gives the 1-based index of the one that fired.
        /// </summary>
        private object ZONE_ENABLED_OnPush_0( object __EventInfo__ )
        
            { 
            Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                __context__.SourceCodeLine = 159;
                // Only pushes reach this handler, so the entry is written when the input is high;
                // a release does not run this code.
                ZONEENABLED_V [ (int)( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ]  = (ushort) ( ZONE_ENABLED[ Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ] .Value ) ; 
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            // Every handler follows the same shape: start an execution context, run the body, pass
            // any exception to ObjectCatchHandler, always run ObjectFinallyHandler, then return
            // the module object.
            return this;
            
        }
        
    /// <summary>
    /// Copies stored levels to the level outputs for zones 1 to 6. A channel's outputs are written
    /// only while its group flag or its global flag is set; otherwise they keep the last value
    /// sent. For example, with LIGHTONG = 1 and LEVEL[3] = 32768, LIGHT_LEVEL_OUT[3] becomes 32768
    /// while the IR outputs stay untouched if IRONG and IRGLOBAL are 0.
    /// </summary>
    private void UPDATE_LEVEL (  SplusExecutionContext __context__ ) 
        { 
        __context__.SourceCodeLine = 164;
        ushort __FN_FOREND_VAL__1 = (ushort)6; 
        int __FN_FORSTEP_VAL__1 = (int)1; 
        // The step is the constant 1, so the ternary always takes its first branch and the loop
        // runs J = 1, 2, ... 6, then stops when J reaches 7. The same loop shape appears in every
        // handler below.
        for ( J  = (ushort) ( 1 ) ;
         (__FN_FORSTEP_VAL__1 > 0)  ?  ( (J  >= 1) && (J  <= __FN_FOREND_VAL__1) )  :  ( (J  <= 1) && (J  >= __FN_FOREND_VAL__1) ) ; J  += (ushort)__FN_FORSTEP_VAL__1) 
            { 
            __context__.SourceCodeLine = 166;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue ( IRONG )  ||  Functions.TestForTrue ( IRGLOBAL ) ))  ) ) 
                { 
                __context__.SourceCodeLine = 168;
                IR_LIGHT_LEVEL_OUT [ J]  .Value = (ushort) ( IRLEVEL[ J ] ) ; 
                } 
            
            __context__.SourceCodeLine = 170;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( Functions.TestForTrue ( LIGHTONG )  ||  Functions.TestForTrue ( GLOBAL ) ))  ) ) 
                {  
                __context__.SourceCodeLine = 173;
                LIGHT_LEVEL_OUT [ J]  .Value = (ushort) ( LEVEL[ J ] ) ; 
                } 
            
            __context__.SourceCodeLine = 164;
            } 
        
        
        }
        
    /// <summary>
    /// Writes all feedback outputs from current state without any condition: the four group flags,
    /// then each zone's on and off feedback for both channels.
    /// </summary>
    private void UPDATE_FEEDBACK (  SplusExecutionContext __context__ ) 
        { 
        __context__.SourceCodeLine = 183;
        LIGHT_ON_GEN  .Value = (ushort) ( LIGHTONG ) ; 
        __context__.SourceCodeLine = 184;
        IR_LIGHT_ON_GEN  .Value = (ushort) ( IRONG ) ; 
        __context__.SourceCodeLine = 185;
        LIGHT_ON_GLOBAL  .Value = (ushort) ( GLOBAL ) ; 
        __context__.SourceCodeLine = 187;
        IR_LIGHT_ON_GLOBAL  .Value = (ushort) ( IRGLOBAL ) ; 
        __context__.SourceCodeLine = 190;
        ushort __FN_FOREND_VAL__1 = (ushort)6; 
        int __FN_FORSTEP_VAL__1 = (int)1; 
        for ( J  = (ushort) ( 1 ) ;
         (__FN_FORSTEP_VAL__1 > 0)  ?  ( (J  >= 1) && (J  <= __FN_FOREND_VAL__1) )  :  ( (J  <= 1) && (J  >= __FN_FOREND_VAL__1) ) ; J  += (ushort)__FN_FORSTEP_VAL__1) 
            { 
            __context__.SourceCodeLine = 192;
            LIGHT_ON_FB [ J]  .Value = (ushort) ( LIGHTSON[ J ] ) ; 
            __context__.SourceCodeLine = 193;
            // The off feedback is the logical Not of the on flag, so for each zone exactly one of
            // LIGHT_ON_FB and LIGHT_OFF_FB is high; e.g. LIGHTSON[2] = 1 gives on = 1, off = 0.
            LIGHT_OFF_FB [ J]  .Value = (ushort) ( Functions.Not( LIGHTSON[ J ] ) ) ; 
            __context__.SourceCodeLine = 194;
            IR_LIGHT_ON_FB [ J]  .Value = (ushort) ( IRON[ J ] ) ; 
            __context__.SourceCodeLine = 195;
            IR_LIGHT_OFF_FB [ J]  .Value = (ushort) ( Functions.Not( IRON[ J ] ) ) ; 
            __context__.SourceCodeLine = 190;
            } 
        
        
        }
        
    /// <summary>
    /// Flips GLOBAL and applies it to all six zones whether or not they are enabled. Turning it on
    /// also clears IRGLOBAL and every IRON entry, so the IR channel drops out.
    /// </summary>
    private object GLOBAL_TOGGLE_OnPush_1( object __EventInfo__ )
    
        { 
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            __context__.SourceCodeLine = 211;
            // Not maps 0 to 1 and any nonzero value to 0, so a flag that somehow held 2 would
            // still become 0 here.
            GLOBAL = (ushort) ( Functions.Not( GLOBAL ) ) ; 
            __context__.SourceCodeLine = 212;
            ushort __FN_FOREND_VAL__1 = (ushort)6; 
            int __FN_FORSTEP_VAL__1 = (int)1; 
            for ( J  = (ushort) ( 1 ) ;
             (__FN_FORSTEP_VAL__1 > 0)  ?  ( (J  >= 1) && (J  <= __FN_FOREND_VAL__1) )  :  ( (J  <= 1) && (J  >= __FN_FOREND_VAL__1) ) ; J  += (ushort)__FN_FORSTEP_VAL__1) 
                { 
                __context__.SourceCodeLine = 214;
                // Checked inside the loop, so the IR clear repeats for each zone. Turning GLOBAL
                // off leaves IR state alone and only sets LIGHTSON to 0.
                if ( Functions.TestForTrue  ( ( GLOBAL)  ) ) 
                    { 
                    __context__.SourceCodeLine = 216;
                    IRGLOBAL = (ushort) ( 0 ) ; 
                    __context__.SourceCodeLine = 217;
                    IRON [ J]  = (ushort) ( 0 ) ; 
                    } 
                
                __context__.SourceCodeLine = 219;
                LIGHTSON [ J]  = (ushort) ( GLOBAL ) ; 
                __context__.SourceCodeLine = 212;
                } 
            
            __context__.SourceCodeLine = 226;
            // Feedback is written before levels. Both helpers reuse J, which is safe here only
            // because the zone loop has already finished.
            UPDATE_FEEDBACK (  __context__  ) ; 
            __context__.SourceCodeLine = 227;
            UPDATE_LEVEL (  __context__  ) ; 
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// IR mirror of GLOBAL_TOGGLE_OnPush_1: flips IRGLOBAL and sets every IRON entry to it. Turning it
/// on also clears GLOBAL and every LIGHTSON entry.
/// </summary>
private object IR_GLOBAL_TOGGLE_OnPush_2( object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 236;
        IRGLOBAL = (ushort) ( Functions.Not( IRGLOBAL ) ) ; 
        __context__.SourceCodeLine = 238;
        ushort __FN_FOREND_VAL__1 = (ushort)6; 
        int __FN_FORSTEP_VAL__1 = (int)1; 
        for ( J  = (ushort) ( 1 ) ;
         (__FN_FORSTEP_VAL__1 > 0)  ?  ( (J  >= 1) && (J  <= __FN_FOREND_VAL__1) )  :  ( (J  <= 1) && (J  >= __FN_FOREND_VAL__1) ) ; J  += (ushort)__FN_FORSTEP_VAL__1) 
            { 
            __context__.SourceCodeLine = 240;
            if ( Functions.TestForTrue  ( ( IRGLOBAL)  ) ) 
                { 
                __context__.SourceCodeLine = 242;
                GLOBAL = (ushort) ( 0 ) ; 
                __context__.SourceCodeLine = 243;
                LIGHTSON [ J]  = (ushort) ( 0 ) ; 
                } 
            
            __context__.SourceCodeLine = 245;
            IRON [ J]  = (ushort) ( IRGLOBAL ) ; 
            __context__.SourceCodeLine = 238;
            } 
        
        __context__.SourceCodeLine = 252;
        UPDATE_FEEDBACK (  __context__  ) ; 
        __context__.SourceCodeLine = 253;
        UPDATE_LEVEL (  __context__  ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Copies the current group flags into every enabled zone, so zones whose enable input is high
/// follow the main and IR group state. Disabled zones keep whatever state they had.
/// </summary>
private object LIGHT_SYNC_OnPush_3( object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 263;
        ushort __FN_FOREND_VAL__1 = (ushort)6; 
        int __FN_FORSTEP_VAL__1 = (int)1; 
        for ( J  = (ushort) ( 1 ) ;
         (__FN_FORSTEP_VAL__1 > 0)  ?  ( (J  >= 1) && (J  <= __FN_FOREND_VAL__1) )  :  ( (J  <= 1) && (J  >= __FN_FOREND_VAL__1) ) ; J  += (ushort)__FN_FORSTEP_VAL__1) 
            { 
            __context__.SourceCodeLine = 265;
            // The live ZONE_ENABLED input is read here rather than ZONEENABLED_V.
            if ( Functions.TestForTrue  ( ( ZONE_ENABLED[ J ] .Value)  ) ) 
                {  
                __context__.SourceCodeLine = 268;
                // Both arrays take values from LIGHTONG and IRONG, which are never both 1, so a
                // synced zone ends up with at most one channel on.
                IRON [ J]  = (ushort) ( IRONG ) ; 
                __context__.SourceCodeLine = 269;
                LIGHTSON [ J]  = (ushort) ( LIGHTONG ) ; 
                } 
            
            __context__.SourceCodeLine = 263;
            } 
        
        __context__.SourceCodeLine = 275;
        UPDATE_FEEDBACK (  __context__  ) ; 
        __context__.SourceCodeLine = 276;
        UPDATE_LEVEL (  __context__  ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Flips the main group flag and applies it to enabled zones only. Turning it on clears IRONG and,
/// for each enabled zone, its IRON entry.
/// </summary>
private object LIGHT_TOGGLE_OnPush_4( object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 284;
        LIGHTONG = (ushort) ( Functions.Not( LIGHTONG ) ) ; 
        __context__.SourceCodeLine = 286;
        // Clearing IRONG only when LIGHTONG becomes 1 keeps the two group flags exclusive; turning
        // the main channel off leaves IRONG at its current value.
        if ( Functions.TestForTrue  ( ( LIGHTONG)  ) ) 
            { 
            __context__.SourceCodeLine = 288;
            IRONG = (ushort) ( 0 ) ; 
            } 
        
        __context__.SourceCodeLine = 292;
        ushort __FN_FOREND_VAL__1 = (ushort)6; 
        int __FN_FORSTEP_VAL__1 = (int)1; 
        for ( J  = (ushort) ( 1 ) ;
         (__FN_FORSTEP_VAL__1 > 0)  ?  ( (J  >= 1) && (J  <= __FN_FOREND_VAL__1) )  :  ( (J  <= 1) && (J  >= __FN_FOREND_VAL__1) ) ; J  += (ushort)__FN_FORSTEP_VAL__1) 
            { 
            __context__.SourceCodeLine = 294;
            if ( Functions.TestForTrue  ( ( ZONE_ENABLED[ J ] .Value)  ) ) 
                { 
                __context__.SourceCodeLine = 296;
                if ( Functions.TestForTrue  ( ( LIGHTONG)  ) ) 
                    { 
                    __context__.SourceCodeLine = 300;
                    IRON [ J]  = (ushort) ( 0 ) ; 
                    } 
                
                __context__.SourceCodeLine = 303;
                LIGHTSON [ J]  = (ushort) ( LIGHTONG ) ; 
                } 
            
            __context__.SourceCodeLine = 292;
            } 
        
        __context__.SourceCodeLine = 308;
        UPDATE_FEEDBACK (  __context__  ) ; 
        __context__.SourceCodeLine = 309;
        UPDATE_LEVEL (  __context__  ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// IR mirror of LIGHT_TOGGLE_OnPush_4: flips IRONG and applies it to enabled zones, clearing
/// LIGHTONG and those zones' LIGHTSON entries when IRONG becomes 1.
/// </summary>
private object IR_LIGHT_TOGGLE_OnPush_5( object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 315;
        IRONG = (ushort) ( Functions.Not( IRONG ) ) ; 
        __context__.SourceCodeLine = 318;
        if ( Functions.TestForTrue  ( ( IRONG)  ) ) 
            { 
            __context__.SourceCodeLine = 320;
            LIGHTONG = (ushort) ( 0 ) ; 
            } 
        
        __context__.SourceCodeLine = 323;
        ushort __FN_FOREND_VAL__1 = (ushort)6; 
        int __FN_FORSTEP_VAL__1 = (int)1; 
        for ( J  = (ushort) ( 1 ) ;
         (__FN_FORSTEP_VAL__1 > 0)  ?  ( (J  >= 1) && (J  <= __FN_FOREND_VAL__1) )  :  ( (J  <= 1) && (J  >= __FN_FOREND_VAL__1) ) ; J  += (ushort)__FN_FORSTEP_VAL__1) 
            { 
            __context__.SourceCodeLine = 326;
            if ( Functions.TestForTrue  ( ( ZONE_ENABLED[ J ] .Value)  ) ) 
                { 
                __context__.SourceCodeLine = 328;
                if ( Functions.TestForTrue  ( ( IRONG)  ) ) 
                    { 
                    __context__.SourceCodeLine = 332;
                    LIGHTSON [ J]  = (ushort) ( 0 ) ; 
                    } 
                
                __context__.SourceCodeLine = 335;
                IRON [ J]  = (ushort) ( IRONG ) ; 
                } 
            
            __context__.SourceCodeLine = 323;
            } 
        
        __context__.SourceCodeLine = 341;
        UPDATE_FEEDBACK (  __context__  ) ; 
        __context__.SourceCodeLine = 342;
        UPDATE_LEVEL (  __context__  ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Toggles the main channel for the one zone whose switch input fired, with no check of
/// ZONE_ENABLED. The group flags are not changed.
/// </summary>
private object LIGHT_SWITCH_TOGGLE_OnPush_6( object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 348;
        // GetLastModifiedArrayIndex returns 1 to 6 for this six-element array, which lines up with
        // the 1-based state arrays. For example, a push on signal 11 (base 9 + 2) is element 3, so
        // LIGHTSON[3] flips.
        LIGHTSON [ (int)( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ]  = (ushort) ( Functions.Not( LIGHTSON[ Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ] ) ) ; 
        __context__.SourceCodeLine = 350;
        // The value just written is read back, so IRON is cleared only when the zone was switched
        // on, never when it was switched off.
        if ( Functions.TestForTrue  ( ( LIGHTSON[ Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ] )  ) ) 
            { 
            __context__.SourceCodeLine = 352;
            IRON [ (int)( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ]  = (ushort) ( 0 ) ; 
            } 
        
        __context__.SourceCodeLine = 355;
        UPDATE_FEEDBACK (  __context__  ) ; 
        __context__.SourceCodeLine = 356;
        UPDATE_LEVEL (  __context__  ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Forces the main channel on: sets LIGHTONG, clears IRONG, and sets every zone on and every IR
/// zone off, ignoring ZONE_ENABLED. GLOBAL is left unchanged.
/// </summary>
private object GLOBAL_ON_OnPush_7( object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 363;
        LIGHTONG = (ushort) ( 1 ) ; 
        __context__.SourceCodeLine = 364;
        IRONG = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 365;
        ushort __FN_FOREND_VAL__1 = (ushort)6; 
        int __FN_FORSTEP_VAL__1 = (int)1; 
        for ( J  = (ushort) ( 1 ) ;
         (__FN_FORSTEP_VAL__1 > 0)  ?  ( (J  >= 1) && (J  <= __FN_FOREND_VAL__1) )  :  ( (J  <= 1) && (J  >= __FN_FOREND_VAL__1) ) ; J  += (ushort)__FN_FORSTEP_VAL__1) 
            { 
            __context__.SourceCodeLine = 367;
            LIGHTSON [ J]  = (ushort) ( 1 ) ; 
            __context__.SourceCodeLine = 368;
            IRON [ J]  = (ushort) ( 0 ) ; 
            __context__.SourceCodeLine = 365;
            } 
        
        __context__.SourceCodeLine = 371;
        UPDATE_FEEDBACK (  __context__  ) ; 
        __context__.SourceCodeLine = 372;
        UPDATE_LEVEL (  __context__  ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Clears LIGHTONG and every LIGHTSON entry. IR state is not touched, and GLOBAL keeps its value,
/// so UPDATE_LEVEL still writes main levels if GLOBAL is set.
/// </summary>
private object GLOBAL_OFF_OnPush_8( object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 380;
        LIGHTONG = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 382;
        ushort __FN_FOREND_VAL__1 = (ushort)6; 
        int __FN_FORSTEP_VAL__1 = (int)1; 
        for ( J  = (ushort) ( 1 ) ;
         (__FN_FORSTEP_VAL__1 > 0)  ?  ( (J  >= 1) && (J  <= __FN_FOREND_VAL__1) )  :  ( (J  <= 1) && (J  >= __FN_FOREND_VAL__1) ) ; J  += (ushort)__FN_FORSTEP_VAL__1) 
            { 
            __context__.SourceCodeLine = 384;
            LIGHTSON [ J]  = (ushort) ( 0 ) ; 
            __context__.SourceCodeLine = 382;
            } 
        
        __context__.SourceCodeLine = 387;
        UPDATE_FEEDBACK (  __context__  ) ; 
        __context__.SourceCodeLine = 388;
        UPDATE_LEVEL (  __context__  ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Forces the IR channel on for all six zones and turns off the main channel and every LIGHTSON
/// entry. IRGLOBAL is not changed.
/// </summary>
private object IR_GLOBAL_ON_OnPush_9( object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 393;
        LIGHTONG = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 394;
        IRONG = (ushort) ( 1 ) ; 
        __context__.SourceCodeLine = 395;
        ushort __FN_FOREND_VAL__1 = (ushort)6; 
        int __FN_FORSTEP_VAL__1 = (int)1; 
        for ( J  = (ushort) ( 1 ) ;
         (__FN_FORSTEP_VAL__1 > 0)  ?  ( (J  >= 1) && (J  <= __FN_FOREND_VAL__1) )  :  ( (J  <= 1) && (J  >= __FN_FOREND_VAL__1) ) ; J  += (ushort)__FN_FORSTEP_VAL__1) 
            { 
            __context__.SourceCodeLine = 397;
            LIGHTSON [ J]  = (ushort) ( 0 ) ; 
            __context__.SourceCodeLine = 398;
            IRON [ J]  = (ushort) ( 1 ) ; 
            __context__.SourceCodeLine = 395;
            } 
        
        __context__.SourceCodeLine = 401;
        UPDATE_FEEDBACK (  __context__  ) ; 
        __context__.SourceCodeLine = 402;
        UPDATE_LEVEL (  __context__  ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Clears IRONG and every IRON entry; main-channel state and IRGLOBAL are left as they are.
/// </summary>
private object IR_GLOBAL_OFF_OnPush_10( object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 409;
        IRONG = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 411;
        ushort __FN_FOREND_VAL__1 = (ushort)6; 
        int __FN_FORSTEP_VAL__1 = (int)1; 
        for ( J  = (ushort) ( 1 ) ;
         (__FN_FORSTEP_VAL__1 > 0)  ?  ( (J  >= 1) && (J  <= __FN_FOREND_VAL__1) )  :  ( (J  <= 1) && (J  >= __FN_FOREND_VAL__1) ) ; J  += (ushort)__FN_FORSTEP_VAL__1) 
            { 
            __context__.SourceCodeLine = 414;
            IRON [ J]  = (ushort) ( 0 ) ; 
            __context__.SourceCodeLine = 411;
            } 
        
        __context__.SourceCodeLine = 417;
        UPDATE_FEEDBACK (  __context__  ) ; 
        __context__.SourceCodeLine = 418;
        UPDATE_LEVEL (  __context__  ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Stores the local slider value as the level of each zone that is enabled and currently on in the
/// main channel. Other zones keep their stored level.
/// </summary>
private object LOCAL_SLIDER_LEVEL_OnChange_11( object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 426;
        ushort __FN_FOREND_VAL__1 = (ushort)6; 
        int __FN_FORSTEP_VAL__1 = (int)1; 
        for ( J  = (ushort) ( 1 ) ;
         (__FN_FORSTEP_VAL__1 > 0)  ?  ( (J  >= 1) && (J  <= __FN_FOREND_VAL__1) )  :  ( (J  <= 1) && (J  >= __FN_FOREND_VAL__1) ) ; J  += (ushort)__FN_FORSTEP_VAL__1) 
            { 
            __context__.SourceCodeLine = 428;
            if ( Functions.TestForTrue  ( ( ZONE_ENABLED[ J ] .Value)  ) ) 
                { 
                __context__.SourceCodeLine = 430;
                if ( Functions.TestForTrue  ( ( LIGHTSON[ J ])  ) ) 
                    { 
                    __context__.SourceCodeLine = 433;
                    // UshortValue covers 0 to 65535. For example, with zones 1 and 4 enabled and
                    // on and the slider at 20000, LEVEL[1] and LEVEL[4] become 20000 and the other
                    // four stay as they were.
                    LEVEL [ J]  = (ushort) ( LOCAL_SLIDER_LEVEL  .UshortValue ) ; 
                    } 
                
                } 
            
            __context__.SourceCodeLine = 426;
            } 
        
        __context__.SourceCodeLine = 438;
        // Only levels change here, so feedback is not refreshed. The outputs follow only if
        // LIGHTONG or GLOBAL is set; otherwise the new levels wait in LEVEL until a later
        // UPDATE_LEVEL.
        UPDATE_LEVEL (  __context__  ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// IR mirror of the local slider: stores the value in IRLEVEL for enabled zones whose IRON entry is
/// set, then calls UPDATE_LEVEL.
/// </summary>
private object IR_LOCAL_SLIDER_LEVEL_OnChange_12( object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 443;
        ushort __FN_FOREND_VAL__1 = (ushort)6; 
        int __FN_FORSTEP_VAL__1 = (int)1; 
        for ( J  = (ushort) ( 1 ) ;
         (__FN_FORSTEP_VAL__1 > 0)  ?  ( (J  >= 1) && (J  <= __FN_FOREND_VAL__1) )  :  ( (J  <= 1) && (J  >= __FN_FOREND_VAL__1) ) ; J  += (ushort)__FN_FORSTEP_VAL__1) 
            { 
            __context__.SourceCodeLine = 445;
            if ( Functions.TestForTrue  ( ( ZONE_ENABLED[ J ] .Value)  ) ) 
                { 
                __context__.SourceCodeLine = 447;
                if ( Functions.TestForTrue  ( ( IRON[ J ])  ) ) 
                    { 
                    __context__.SourceCodeLine = 450;
                    IRLEVEL [ J]  = (ushort) ( IR_LOCAL_SLIDER_LEVEL  .UshortValue ) ; 
                    } 
                
                } 
            
            __context__.SourceCodeLine = 443;
            } 
        
        __context__.SourceCodeLine = 456;
        UPDATE_LEVEL (  __context__  ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Sets the stored level of all six zones to the global slider value, with no check of ZONE_ENABLED
/// or LIGHTSON. It is gated on LIGHTONG, not GLOBAL, so with LIGHTONG = 0 nothing is stored even
/// while GLOBAL is set.
/// </summary>
private object GLOBAL_SLIDER_LEVEL_OnChange_13( object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 462;
        ushort __FN_FOREND_VAL__1 = (ushort)6; 
        int __FN_FORSTEP_VAL__1 = (int)1; 
        for ( J  = (ushort) ( 1 ) ;
         (__FN_FORSTEP_VAL__1 > 0)  ?  ( (J  >= 1) && (J  <= __FN_FOREND_VAL__1) )  :  ( (J  <= 1) && (J  >= __FN_FOREND_VAL__1) ) ; J  += (ushort)__FN_FORSTEP_VAL__1) 
            { 
            __context__.SourceCodeLine = 464;
            // LIGHTONG cannot change during the loop, so either all six entries are written or
            // none are.
            if ( Functions.TestForTrue  ( ( LIGHTONG)  ) ) 
                { 
                __context__.SourceCodeLine = 467;
                LEVEL [ J]  = (ushort) ( GLOBAL_SLIDER_LEVEL  .UshortValue ) ; 
                } 
            
            __context__.SourceCodeLine = 462;
            } 
        
        __context__.SourceCodeLine = 473;
        UPDATE_LEVEL (  __context__  ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// IR mirror of the global slider: writes IRLEVEL for all six zones only while IRONG is set, then
/// calls UPDATE_LEVEL.
/// </summary>
private object IR_GLOBAL_SLIDER_LEVEL_OnChange_14( object __EventInfo__ )

    { 
    Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        __context__.SourceCodeLine = 479;
        ushort __FN_FOREND_VAL__1 = (ushort)6; 
        int __FN_FORSTEP_VAL__1 = (int)1; 
        for ( J  = (ushort) ( 1 ) ;
         (__FN_FORSTEP_VAL__1 > 0)  ?  ( (J  >= 1) && (J  <= __FN_FOREND_VAL__1) )  :  ( (J  <= 1) && (J  >= __FN_FOREND_VAL__1) ) ; J  += (ushort)__FN_FORSTEP_VAL__1) 
            { 
            __context__.SourceCodeLine = 480;
            if ( Functions.TestForTrue  ( ( IRONG)  ) ) 
                { 
                __context__.SourceCodeLine = 483;
                IRLEVEL [ J]  = (ushort) ( IR_GLOBAL_SLIDER_LEVEL  .UshortValue ) ; 
                } 
            
            __context__.SourceCodeLine = 479;
            } 
        
        __context__.SourceCodeLine = 489;
        UPDATE_LEVEL (  __context__  ) ; 
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Startup entry. It waits until initialization is complete, then clears the four group flags.
/// Per-zone arrays already start at 0 from allocation. No output is written here, so outputs are
/// first driven by a later input event.
/// </summary>
public override object FunctionMain (  object __obj__ ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusFunctionMainStartCode();
        __context__.SourceCodeLine = 498;
        // The flags are cleared only after this wait returns, so the signals created in
        // LogosSplusInitialize are in place before the module state is set.
        WaitForInitializationComplete ( ) ; 
        __context__.SourceCodeLine = 500;
        IRONG = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 501;
        LIGHTONG = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 502;
        GLOBAL = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 503;
        IRGLOBAL = (ushort) ( 0 ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler(); }
    return __obj__;
    
}

    /// <summary>
    /// Allocates the state arrays, creates every input and output, registers each one under its
    /// signal number, then attaches the handlers. Handlers are attached last because they refer to
    /// signal objects created earlier in this method.
    /// </summary>
    public override void LogosSplusInitialize()
    {
        Crestron.Logos.SplusObjects.SocketInfo __socketinfo__ = new Crestron.Logos.SplusObjects.SocketInfo( 1, this );
        InitialParametersClass.ResolveHostName = __socketinfo__.ResolveHostName;
        _SplusNVRAM = new SplusNVRAM( this );
        
        // Size 7 so indices 1 to 6 are valid, matching the zone loops and
        // GetLastModifiedArrayIndex.
        LIGHTSON  = new ushort[ 7 ];
        IRON  = new ushort[ 7 ];
        LEVEL  = new ushort[ 7 ];
        IRLEVEL  = new ushort[ 7 ];
        ZONEENABLED_V  = new ushort[ 7 ];
        LIGHT_LEVEL_OUT = new InOutArray<AnalogOutput>( 6, this );
        // Array elements are stored at i+1, so the six-element InOutArray is read at indices 1 to
        // 6, while the signal number is base + i, e.g. element 1 of IR_LIGHT_LEVEL_OUT is analog
        // output 6.
        for( uint i = 0; i < 6; i++ )
        {
            LIGHT_LEVEL_OUT[i+1] = new Crestron.Logos.SplusObjects.AnalogOutput( LIGHT_LEVEL_OUT__AnalogSerialOutput__ + i, this );
            m_AnalogOutputList.Add( LIGHT_LEVEL_OUT__AnalogSerialOutput__ + i, LIGHT_LEVEL_OUT[i+1] );
        }
        
        IR_LIGHT_LEVEL_OUT = new InOutArray<AnalogOutput>( 6, this );
        for( uint i = 0; i < 6; i++ )
        {
            IR_LIGHT_LEVEL_OUT[i+1] = new Crestron.Logos.SplusObjects.AnalogOutput( IR_LIGHT_LEVEL_OUT__AnalogSerialOutput__ + i, this );
            m_AnalogOutputList.Add( IR_LIGHT_LEVEL_OUT__AnalogSerialOutput__ + i, IR_LIGHT_LEVEL_OUT[i+1] );
        }
        
        LIGHT_SYNC = new Crestron.Logos.SplusObjects.DigitalInput( LIGHT_SYNC__DigitalInput__, this );
        m_DigitalInputList.Add( LIGHT_SYNC__DigitalInput__, LIGHT_SYNC );
        
        LIGHT_TOGGLE = new Crestron.Logos.SplusObjects.DigitalInput( LIGHT_TOGGLE__DigitalInput__, this );
        m_DigitalInputList.Add( LIGHT_TOGGLE__DigitalInput__, LIGHT_TOGGLE );
        
        IR_LIGHT_TOGGLE = new Crestron.Logos.SplusObjects.DigitalInput( IR_LIGHT_TOGGLE__DigitalInput__, this );
        m_DigitalInputList.Add( IR_LIGHT_TOGGLE__DigitalInput__, IR_LIGHT_TOGGLE );
        
        GLOBAL_ON = new Crestron.Logos.SplusObjects.DigitalInput( GLOBAL_ON__DigitalInput__, this );
        m_DigitalInputList.Add( GLOBAL_ON__DigitalInput__, GLOBAL_ON );
        
        GLOBAL_OFF = new Crestron.Logos.SplusObjects.DigitalInput( GLOBAL_OFF__DigitalInput__, this );
        m_DigitalInputList.Add( GLOBAL_OFF__DigitalInput__, GLOBAL_OFF );
        
        GLOBAL_TOGGLE = new Crestron.Logos.SplusObjects.DigitalInput( GLOBAL_TOGGLE__DigitalInput__, this );
        m_DigitalInputList.Add( GLOBAL_TOGGLE__DigitalInput__, GLOBAL_TOGGLE );
        
        IR_GLOBAL_ON = new Crestron.Logos.SplusObjects.DigitalInput( IR_GLOBAL_ON__DigitalInput__, this );
        m_DigitalInputList.Add( IR_GLOBAL_ON__DigitalInput__, IR_GLOBAL_ON );
        
        IR_GLOBAL_OFF = new Crestron.Logos.SplusObjects.DigitalInput( IR_GLOBAL_OFF__DigitalInput__, this );
        m_DigitalInputList.Add( IR_GLOBAL_OFF__DigitalInput__, IR_GLOBAL_OFF );
        
        IR_GLOBAL_TOGGLE = new Crestron.Logos.SplusObjects.DigitalInput( IR_GLOBAL_TOGGLE__DigitalInput__, this );
        m_DigitalInputList.Add( IR_GLOBAL_TOGGLE__DigitalInput__, IR_GLOBAL_TOGGLE );
        
        LIGHT_SWITCH_TOGGLE = new Crestron.Logos.SplusObjects.InOutArray<DigitalInput>( 6, this );
        for( uint i = 0; i < 6; i++ )
        {
            // Array inputs are also given their base number, which is the same for all six
            // elements.
            LIGHT_SWITCH_TOGGLE[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( LIGHT_SWITCH_TOGGLE__DigitalInput__ + i, LIGHT_SWITCH_TOGGLE__DigitalInput__, this );
            m_DigitalInputList.Add( LIGHT_SWITCH_TOGGLE__DigitalInput__ + i, LIGHT_SWITCH_TOGGLE[i+1] );
        }
        
        ZONE_ENABLED = new Crestron.Logos.SplusObjects.InOutArray<DigitalInput>( 6, this );
        for( uint i = 0; i < 6; i++ )
        {
            ZONE_ENABLED[i+1] = new Crestron.Logos.SplusObjects.DigitalInput( ZONE_ENABLED__DigitalInput__ + i, ZONE_ENABLED__DigitalInput__, this );
            m_DigitalInputList.Add( ZONE_ENABLED__DigitalInput__ + i, ZONE_ENABLED[i+1] );
        }
        
        LIGHT_ON_GEN = new Crestron.Logos.SplusObjects.DigitalOutput( LIGHT_ON_GEN__DigitalOutput__, this );
        m_DigitalOutputList.Add( LIGHT_ON_GEN__DigitalOutput__, LIGHT_ON_GEN );
        
        IR_LIGHT_ON_GEN = new Crestron.Logos.SplusObjects.DigitalOutput( IR_LIGHT_ON_GEN__DigitalOutput__, this );
        m_DigitalOutputList.Add( IR_LIGHT_ON_GEN__DigitalOutput__, IR_LIGHT_ON_GEN );
        
        LIGHT_ON_GLOBAL = new Crestron.Logos.SplusObjects.DigitalOutput( LIGHT_ON_GLOBAL__DigitalOutput__, this );
        m_DigitalOutputList.Add( LIGHT_ON_GLOBAL__DigitalOutput__, LIGHT_ON_GLOBAL );
        
        IR_LIGHT_ON_GLOBAL = new Crestron.Logos.SplusObjects.DigitalOutput( IR_LIGHT_ON_GLOBAL__DigitalOutput__, this );
        m_DigitalOutputList.Add( IR_LIGHT_ON_GLOBAL__DigitalOutput__, IR_LIGHT_ON_GLOBAL );
        
        LIGHT_ON_FB = new Crestron.Logos.SplusObjects.InOutArray<DigitalOutput>( 6, this );
        for( uint i = 0; i < 6; i++ )
        {
            LIGHT_ON_FB[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( LIGHT_ON_FB__DigitalOutput__ + i, this );
            m_DigitalOutputList.Add( LIGHT_ON_FB__DigitalOutput__ + i, LIGHT_ON_FB[i+1] );
        }
        
        LIGHT_OFF_FB = new Crestron.Logos.SplusObjects.InOutArray<DigitalOutput>( 6, this );
        for( uint i = 0; i < 6; i++ )
        {
            LIGHT_OFF_FB[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( LIGHT_OFF_FB__DigitalOutput__ + i, this );
            m_DigitalOutputList.Add( LIGHT_OFF_FB__DigitalOutput__ + i, LIGHT_OFF_FB[i+1] );
        }
        
        IR_LIGHT_ON_FB = new Crestron.Logos.SplusObjects.InOutArray<DigitalOutput>( 6, this );
        for( uint i = 0; i < 6; i++ )
        {
            IR_LIGHT_ON_FB[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( IR_LIGHT_ON_FB__DigitalOutput__ + i, this );
            m_DigitalOutputList.Add( IR_LIGHT_ON_FB__DigitalOutput__ + i, IR_LIGHT_ON_FB[i+1] );
        }
        
        IR_LIGHT_OFF_FB = new Crestron.Logos.SplusObjects.InOutArray<DigitalOutput>( 6, this );
        for( uint i = 0; i < 6; i++ )
        {
            IR_LIGHT_OFF_FB[i+1] = new Crestron.Logos.SplusObjects.DigitalOutput( IR_LIGHT_OFF_FB__DigitalOutput__ + i, this );
            m_DigitalOutputList.Add( IR_LIGHT_OFF_FB__DigitalOutput__ + i, IR_LIGHT_OFF_FB[i+1] );
        }
        
        LOCAL_SLIDER_LEVEL = new Crestron.Logos.SplusObjects.AnalogInput( LOCAL_SLIDER_LEVEL__AnalogSerialInput__, this );
        m_AnalogInputList.Add( LOCAL_SLIDER_LEVEL__AnalogSerialInput__, LOCAL_SLIDER_LEVEL );
        
        GLOBAL_SLIDER_LEVEL = new Crestron.Logos.SplusObjects.AnalogInput( GLOBAL_SLIDER_LEVEL__AnalogSerialInput__, this );
        m_AnalogInputList.Add( GLOBAL_SLIDER_LEVEL__AnalogSerialInput__, GLOBAL_SLIDER_LEVEL );
        
        IR_LOCAL_SLIDER_LEVEL = new Crestron.Logos.SplusObjects.AnalogInput( IR_LOCAL_SLIDER_LEVEL__AnalogSerialInput__, this );
        m_AnalogInputList.Add( IR_LOCAL_SLIDER_LEVEL__AnalogSerialInput__, IR_LOCAL_SLIDER_LEVEL );
        
        IR_GLOBAL_SLIDER_LEVEL = new Crestron.Logos.SplusObjects.AnalogInput( IR_GLOBAL_SLIDER_LEVEL__AnalogSerialInput__, this );
        m_AnalogInputList.Add( IR_GLOBAL_SLIDER_LEVEL__AnalogSerialInput__, IR_GLOBAL_SLIDER_LEVEL );
        
        
        // One handler wrapper per element, all calling the same method; the handler then uses
        // GetLastModifiedArrayIndex to find which element fired.
        for( uint i = 0; i < 6; i++ )
            ZONE_ENABLED[i+1].OnDigitalPush.Add( new InputChangeHandlerWrapper( ZONE_ENABLED_OnPush_0, false ) );
            
        GLOBAL_TOGGLE.OnDigitalPush.Add( new InputChangeHandlerWrapper( GLOBAL_TOGGLE_OnPush_1, false ) );
        IR_GLOBAL_TOGGLE.OnDigitalPush.Add( new InputChangeHandlerWrapper( IR_GLOBAL_TOGGLE_OnPush_2, false ) );
        LIGHT_SYNC.OnDigitalPush.Add( new InputChangeHandlerWrapper( LIGHT_SYNC_OnPush_3, false ) );
        LIGHT_TOGGLE.OnDigitalPush.Add( new InputChangeHandlerWrapper( LIGHT_TOGGLE_OnPush_4, false ) );
        IR_LIGHT_TOGGLE.OnDigitalPush.Add( new InputChangeHandlerWrapper( IR_LIGHT_TOGGLE_OnPush_5, false ) );
        for( uint i = 0; i < 6; i++ )
            LIGHT_SWITCH_TOGGLE[i+1].OnDigitalPush.Add( new InputChangeHandlerWrapper( LIGHT_SWITCH_TOGGLE_OnPush_6, false ) );
            
        GLOBAL_ON.OnDigitalPush.Add( new InputChangeHandlerWrapper( GLOBAL_ON_OnPush_7, false ) );
        GLOBAL_OFF.OnDigitalPush.Add( new InputChangeHandlerWrapper( GLOBAL_OFF_OnPush_8, false ) );
        IR_GLOBAL_ON.OnDigitalPush.Add( new InputChangeHandlerWrapper( IR_GLOBAL_ON_OnPush_9, false ) );
        IR_GLOBAL_OFF.OnDigitalPush.Add( new InputChangeHandlerWrapper( IR_GLOBAL_OFF_OnPush_10, false ) );
        // Analog inputs use OnAnalogChange, so their handlers run on every value change rather
        // than on a push.
        LOCAL_SLIDER_LEVEL.OnAnalogChange.Add( new InputChangeHandlerWrapper( LOCAL_SLIDER_LEVEL_OnChange_11, false ) );
        IR_LOCAL_SLIDER_LEVEL.OnAnalogChange.Add( new InputChangeHandlerWrapper( IR_LOCAL_SLIDER_LEVEL_OnChange_12, false ) );
        GLOBAL_SLIDER_LEVEL.OnAnalogChange.Add( new InputChangeHandlerWrapper( GLOBAL_SLIDER_LEVEL_OnChange_13, false ) );
        IR_GLOBAL_SLIDER_LEVEL.OnAnalogChange.Add( new InputChangeHandlerWrapper( IR_GLOBAL_SLIDER_LEVEL_OnChange_14, false ) );
        // The NVRAM structure is registered after all signals and handlers are set up; it holds no
        // fields.
        _SplusNVRAM.PopulateCustomAttributeList( true );
        
        NVRAM = _SplusNVRAM;
        
    }
    
    /// <summary>
    /// Nothing is set up in this stage; all signals and handlers are created in
    /// LogosSplusInitialize.
    /// </summary>
    public override void LogosSimplSharpInitialize()
    {
        
        
    }
    
    /// <summary>
    /// Passes the instance name, reference id and string encoding to the base class; signals are
    /// created later in LogosSplusInitialize.
    /// </summary>
    public UserModuleClass_LIGHTING_CONTROLLER_MASTER_V3_0 ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
    
    
}

}
