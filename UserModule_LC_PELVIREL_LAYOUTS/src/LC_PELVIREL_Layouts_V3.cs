/*
 * Connects control-system signals to the static LayoutController. A theme number arriving on
 * NEWTHEMESELECTED is stored in NEWTHEME_V, and its preview image and name are published at once.
 * The layout itself changes only when SELECTNEWLAYOUT is pushed, which passes the stored number to
 * CHANGELAYOUT. BASEHTMLROOT is state shared by CHANGELAYOUT and UPDATEIMAGE, and each reloads it
 * from the controller's current layout before building any path. Startup and UPDATELAYOUTS refresh
 * the controller's layout list and republish the names; startup also applies layout 1, so the
 * title and layout images have values before any input arrives.
 */
using System;
using Crestron.Logos.SplusObjects;
using Crestron.Logos.SplusLibrary;
using Crestron.SimplSharp;
using AudioThemeController;

namespace UserModule_LC_PELVIREL_LAYOUTS
{
    public class UserModuleClass_LC_PELVIREL_LAYOUTS : SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        
        DigitalInput SELECTNEWLAYOUT;
        DigitalInput UPDATELAYOUTS;
        /// <summary>
        /// Six zone flags, addressed 1 to 6 because the array is filled at i+1; they pair by index
        /// with IPAD_IMAGEOUT.
        /// </summary>
        InOutArray<DigitalInput> ZONEACTIVE;
        AnalogInput NEWTHEMESELECTED;
        StringOutput LAYOUTNAME;
        StringOutput LAYOUTSXSIG;
        StringOutput BRIEFINGIMAGE;
        StringOutput FULLSCREENIMAGE;
        StringOutput PREVIEWIMAGE;
        StringOutput PREVIEWNAME;
        InOutArray<StringOutput> IPAD_IMAGEOUT;
        /// <summary>
        /// Holds the last NEWTHEMESELECTED value and stays 0 until the first change, so a
        /// SELECTNEWLAYOUT push before any change passes 0 to setLayout.
        /// </summary>
        ushort NEWTHEME_V = 0;
        /// <summary>
        /// ASCII buffer of 100 characters (allocated in LogosSplusInitialize); every user reloads
        /// it from currentLayout.htmlroot first, so it never carries a stale root between calls.
        /// </summary>
        CrestronString BASEHTMLROOT;
        SplusNVRAM _SplusNVRAM;
        
        /// <summary>
        /// Signal indices used when registering inputs and outputs. The arrays take consecutive
        /// slots from their base, so ZONEACTIVE uses digital inputs 2 to 7 and IPAD_IMAGEOUT uses
        /// string outputs 6 to 11.
        /// </summary>
        const uint SELECTNEWLAYOUT__DigitalInput__ = 0;
        const uint UPDATELAYOUTS__DigitalInput__ = 1;
        const uint ZONEACTIVE__DigitalInput__ = 2;
        const uint NEWTHEMESELECTED__AnalogSerialInput__ = 0;
        const uint LAYOUTNAME__AnalogSerialOutput__ = 0;
        const uint LAYOUTSXSIG__AnalogSerialOutput__ = 1;
        const uint BRIEFINGIMAGE__AnalogSerialOutput__ = 2;
        const uint FULLSCREENIMAGE__AnalogSerialOutput__ = 3;
        const uint PREVIEWIMAGE__AnalogSerialOutput__ = 4;
        const uint PREVIEWNAME__AnalogSerialOutput__ = 5;
        const uint IPAD_IMAGEOUT__AnalogSerialOutput__ = 6;
        
        /// <summary>
        /// Returns 1 for null and 0 otherwise, as an int rather than a bool.
        /// </summary>
        public int IsNull( object obj )
        {
            return (obj == null) ? 1 : 0;
        }
        
        
        /// <summary>
        /// Publishes the image path for one zone: with a root R and INDEX 3, an active zone gives
        /// "R/Small/3.png" and an inactive one "R/Small/3-inactive.png". INDEX must lie in 1 to 6
        /// to address ZONEACTIVE and IPAD_IMAGEOUT.
        /// </summary>
        private void UPDATEIMAGE (SplusExecutionContext __context__, ushort INDEX ) 
            { 
            
            __context__.SourceCodeLine = 88;
            // The root is read again here because the NEWTHEMESELECTED handler calls this method
            // without calling CHANGELAYOUT, so the path follows whatever layout is current at that
            // moment.
            BASEHTMLROOT  .UpdateValue ( AudioThemeController . LayoutController . currentLayout . htmlroot  ) ; 
            __context__.SourceCodeLine = 91;
            if ( Functions.TestForTrue  ( ( Functions.BoolToInt( ZONEACTIVE [ INDEX ] .Value == 1 ))  ) ) 
                {
                __context__.SourceCodeLine = 94;
                // The index is cast to short so the {1:d} format writes it as a plain decimal
                // number.
                MakeString ( IPAD_IMAGEOUT [ INDEX ], "{0}/Small/{1:d}.png", BASEHTMLROOT , (short)( INDEX )) ; 
                }
            
            else 
                {
                __context__.SourceCodeLine = 97;
                MakeString ( IPAD_IMAGEOUT [ INDEX ], "{0}/Small/{1:d}-inactive.png", BASEHTMLROOT , (short)( INDEX )) ; 
                }
            
            
            }
            
        /// <summary>
        /// Applies a layout and publishes its title and both whole-layout image paths. setLayout
        /// must run first because every following line reads currentLayout. The per-zone images are
        /// not refreshed here, so callers that need them call UPDATEIMAGE afterwards.
        /// </summary>
        private void CHANGELAYOUT (SplusExecutionContext __context__, ushort INDEX ) 
            { 
            
            __context__.SourceCodeLine = 102;
            AudioThemeController . LayoutController . setLayout ( (int) ( INDEX )) ; 
            __context__.SourceCodeLine = 105;
            LAYOUTNAME  .UpdateValue ( AudioThemeController . LayoutController . currentLayout . Title  ) ; 
            __context__.SourceCodeLine = 107;
            BASEHTMLROOT  .UpdateValue ( AudioThemeController . LayoutController . currentLayout . htmlroot  ) ; 
            __context__.SourceCodeLine = 109;
            // Both image file names are fixed, so only the root differs between layouts.
            MakeString ( BRIEFINGIMAGE , "{0}/breifing_layout.png", BASEHTMLROOT ) ; 
            __context__.SourceCodeLine = 111;
            MakeString ( FULLSCREENIMAGE , "{0}/full_layout.png", BASEHTMLROOT ) ; 
            }
            
        /// <summary>
        /// Applies the stored theme number, then rebuilds all six zone images so they use the root
        /// of the layout just set.
        /// </summary>
        object SELECTNEWLAYOUT_OnPush_0 ( Object __EventInfo__ )
        
            { 
            SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
                
                
                __context__.SourceCodeLine = 145;
                CHANGELAYOUT (  __context__ , (ushort)( NEWTHEME_V )) ; 
                __context__.SourceCodeLine = 147;
                UPDATEIMAGE (  __context__ , (ushort)( 1 )) ; 
                __context__.SourceCodeLine = 148;
                UPDATEIMAGE (  __context__ , (ushort)( 2 )) ; 
                __context__.SourceCodeLine = 149;
                UPDATEIMAGE (  __context__ , (ushort)( 3 )) ; 
                __context__.SourceCodeLine = 150;
                UPDATEIMAGE (  __context__ , (ushort)( 4 )) ; 
                __context__.SourceCodeLine = 151;
                UPDATEIMAGE (  __context__ , (ushort)( 5 )) ; 
                __context__.SourceCodeLine = 152;
                UPDATEIMAGE (  __context__ , (ushort)( 6 )) ; 
                
                
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler( __SignalEventArg__ ); }
            return this;
            
        }
        
    object ZONEACTIVE_OnPush_1 ( Object __EventInfo__ )
    
        { 
        SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
        try
        {
            SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
            
            
            __context__.SourceCodeLine = 159;
            // GetLastModifiedArrayIndex gives the 1-based index of the zone input that fired, so
            // only that zone's output is rebuilt.
            UPDATEIMAGE (  __context__ , (ushort)( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) )) ; 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Same work as the push handler. Handling the release edge as well lets the image switch back to
/// the inactive file when a zone turns off.
/// </summary>
object ZONEACTIVE_OnRelease_2 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        
        __context__.SourceCodeLine = 163;
        UPDATEIMAGE (  __context__ , (ushort)( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) )) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Reloads the controller's layout list and republishes the names. The current layout, title and
/// images are left as they are.
/// </summary>
object UPDATELAYOUTS_OnPush_3 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        
        __context__.SourceCodeLine = 168;
        AudioThemeController . LayoutController . UpdateLayouts ( ) ; 
        __context__.SourceCodeLine = 170;
        LAYOUTSXSIG  .UpdateValue ( AudioThemeController . LayoutController . Layout_names_XSIG  ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

object NEWTHEMESELECTED_OnChange_4 ( Object __EventInfo__ )

    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        
        __context__.SourceCodeLine = 178;
        // The number is only stored here; it takes effect when SELECTNEWLAYOUT is pushed.
        NEWTHEME_V = (ushort) ( NEWTHEMESELECTED  .UshortValue ) ; 
        __context__.SourceCodeLine = 179;
        // The preview lookups read IntValue while the stored copy uses UshortValue; both come from
        // the same input.
        PREVIEWIMAGE  .UpdateValue ( AudioThemeController . LayoutController . getPreview ( (int)( NEWTHEMESELECTED .IntValue ) )  ) ; 
        __context__.SourceCodeLine = 180;
        PREVIEWNAME  .UpdateValue ( AudioThemeController . LayoutController . getPreviewName ( (int)( NEWTHEMESELECTED .IntValue ) )  ) ; 
        __context__.SourceCodeLine = 183;
        // All six zone images are rebuilt from the root of the currently applied layout.
        UPDATEIMAGE (  __context__ , (ushort)( 1 )) ; 
        __context__.SourceCodeLine = 184;
        UPDATEIMAGE (  __context__ , (ushort)( 2 )) ; 
        __context__.SourceCodeLine = 185;
        UPDATEIMAGE (  __context__ , (ushort)( 3 )) ; 
        __context__.SourceCodeLine = 186;
        UPDATEIMAGE (  __context__ , (ushort)( 4 )) ; 
        __context__.SourceCodeLine = 187;
        UPDATEIMAGE (  __context__ , (ushort)( 5 )) ; 
        __context__.SourceCodeLine = 188;
        UPDATEIMAGE (  __context__ , (ushort)( 6 )) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    
}

/// <summary>
/// Startup sequence. UpdateLayouts runs before CHANGELAYOUT(1) so the list is loaded when layout 1
/// is applied. Zone images are not built here; they first appear on a later zone, theme or select
/// event.
/// </summary>
public override object FunctionMain (  object __obj__ ) 
    { 
    
    try
    {
        SplusExecutionContext __context__ = SplusFunctionMainStartCode();
        
        
        __context__.SourceCodeLine = 204;
        WaitForInitializationComplete ( ) ; 
        __context__.SourceCodeLine = 207;
        AudioThemeController . LayoutController . UpdateLayouts ( ) ; 
        __context__.SourceCodeLine = 209;
        CHANGELAYOUT (  __context__ , (ushort)( 1 )) ; 
        __context__.SourceCodeLine = 212;
        LAYOUTSXSIG  .UpdateValue ( AudioThemeController . LayoutController . Layout_names_XSIG  ) ; 
        
        
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally
        {
        ObjectFinallyHandler();
        }
    return __obj__;
    }
    
/// <summary>
/// Builds every signal object, registers each under its index, then attaches the handlers. The
/// handlers are attached only after all the arrays are filled, because they index into those
/// arrays.
/// </summary>
public override void LogosSplusInitialize()
{
    _SplusNVRAM = new SplusNVRAM( this );
    
    BASEHTMLROOT  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 100, this );
    
    SELECTNEWLAYOUT = new DigitalInput( SELECTNEWLAYOUT__DigitalInput__, this );
    m_DigitalInputList.Add( SELECTNEWLAYOUT__DigitalInput__, SELECTNEWLAYOUT );
    
    UPDATELAYOUTS = new DigitalInput( UPDATELAYOUTS__DigitalInput__, this );
    m_DigitalInputList.Add( UPDATELAYOUTS__DigitalInput__, UPDATELAYOUTS );
    
    ZONEACTIVE = new InOutArray<DigitalInput>( 6, this );
    for( uint i = 0; i < 6; i++ )
    {
        // Each element gets its own index plus the array's base index, which ties it to the
        // ZONEACTIVE group.
        ZONEACTIVE[i+1] = new DigitalInput( ZONEACTIVE__DigitalInput__ + i, ZONEACTIVE__DigitalInput__, this );
        m_DigitalInputList.Add( ZONEACTIVE__DigitalInput__ + i, ZONEACTIVE[i+1] );
    }
    
    NEWTHEMESELECTED = new AnalogInput( NEWTHEMESELECTED__AnalogSerialInput__, this );
    m_AnalogInputList.Add( NEWTHEMESELECTED__AnalogSerialInput__, NEWTHEMESELECTED );
    
    LAYOUTNAME = new StringOutput( LAYOUTNAME__AnalogSerialOutput__, this );
    m_StringOutputList.Add( LAYOUTNAME__AnalogSerialOutput__, LAYOUTNAME );
    
    LAYOUTSXSIG = new StringOutput( LAYOUTSXSIG__AnalogSerialOutput__, this );
    m_StringOutputList.Add( LAYOUTSXSIG__AnalogSerialOutput__, LAYOUTSXSIG );
    
    BRIEFINGIMAGE = new StringOutput( BRIEFINGIMAGE__AnalogSerialOutput__, this );
    m_StringOutputList.Add( BRIEFINGIMAGE__AnalogSerialOutput__, BRIEFINGIMAGE );
    
    FULLSCREENIMAGE = new StringOutput( FULLSCREENIMAGE__AnalogSerialOutput__, this );
    m_StringOutputList.Add( FULLSCREENIMAGE__AnalogSerialOutput__, FULLSCREENIMAGE );
    
    PREVIEWIMAGE = new StringOutput( PREVIEWIMAGE__AnalogSerialOutput__, this );
    m_StringOutputList.Add( PREVIEWIMAGE__AnalogSerialOutput__, PREVIEWIMAGE );
    
    PREVIEWNAME = new StringOutput( PREVIEWNAME__AnalogSerialOutput__, this );
    m_StringOutputList.Add( PREVIEWNAME__AnalogSerialOutput__, PREVIEWNAME );
    
    IPAD_IMAGEOUT = new InOutArray<StringOutput>( 6, this );
    for( uint i = 0; i < 6; i++ )
    {
        IPAD_IMAGEOUT[i+1] = new StringOutput( IPAD_IMAGEOUT__AnalogSerialOutput__ + i, this );
        m_StringOutputList.Add( IPAD_IMAGEOUT__AnalogSerialOutput__ + i, IPAD_IMAGEOUT[i+1] );
    }
    
    
    SELECTNEWLAYOUT.OnDigitalPush.Add( new InputChangeHandlerWrapper( SELECTNEWLAYOUT_OnPush_0, false ) );
    // Each of the six zone inputs shares one push method and one release method. The handler finds
    // its zone from the event, not from the loop variable.
    for( uint i = 0; i < 6; i++ )
        ZONEACTIVE[i+1].OnDigitalPush.Add( new InputChangeHandlerWrapper( ZONEACTIVE_OnPush_1, false ) );
        
    for( uint i = 0; i < 6; i++ )
        ZONEACTIVE[i+1].OnDigitalRelease.Add( new InputChangeHandlerWrapper( ZONEACTIVE_OnRelease_2, false ) );
        
    UPDATELAYOUTS.OnDigitalPush.Add( new InputChangeHandlerWrapper( UPDATELAYOUTS_OnPush_3, false ) );
    NEWTHEMESELECTED.OnAnalogChange.Add( new InputChangeHandlerWrapper( NEWTHEMESELECTED_OnChange_4, false ) );
    
    _SplusNVRAM.PopulateCustomAttributeList( true );
    
    // Hands the empty NVRAM structure to the base class's NVRAM property.
    NVRAM = _SplusNVRAM;
    
}

public override void LogosSimplSharpInitialize()
{
    
    
}

public UserModuleClass_LC_PELVIREL_LAYOUTS ( string InstanceName, string ReferenceID, CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}


/// <summary>
/// Wraps CEvent so the results of Reset, Set and Wait come back as 1 or 0 instead of bool.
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
/// Wraps CMutex so WaitForMutex returns 1 or 0 instead of bool.
/// </summary>
public class __CMutex__ : CMutex
{    
    public __CMutex__() {}
    public void Close() { base.Close(); }
    public void ReleaseMutex() { base.ReleaseMutex(); }    
    public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
}

    /// <summary>
    /// NVRAM structure with no fields; it exists only so it can be registered with the base class.
    /// </summary>
    [SplusStructAttribute(-1, true, false)]
    public class SplusNVRAM : SplusStructureBase
    {
    
        public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) { }
        
    }
    
}

}
