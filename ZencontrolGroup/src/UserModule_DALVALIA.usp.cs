/*
 * Connects a lighting group object, G_GROUP, to Crestron S+ signals in both directions. Pulses on
 * the digital inputs call matching commands on the group, and the analog inputs supply level,
 * colour-channel and Kelvin values. Those values are sent on a mode input's push, or on a later
 * analog change while exactly one of the three mode inputs is high. Updates from the group come
 * back through delegates that write the analog feedback outputs. Setup needs this order:
 * LogosSimplSharpInitialize creates G_GROUP, LogosSplusInitialize builds and registers the
 * signals, and FunctionMain attaches the feedback delegates before calling Initialise with the two
 * parameters.
 */
using System;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;

namespace UserModule_DALVALIA
{
    /// <summary>
    /// The S+ module object. Its signal fields are created in LogosSplusInitialize, and all
    /// commands go to the single G_GROUP instance.
    /// </summary>
    public class UserModuleClass_DALVALIA : Crestron.Logos.SplusObjects.SplusObject
    {
        /// <summary>
        /// A structure with no members. It is built and handed to the base class as NVRAM, but this
        /// module stores no fields in it.
        /// </summary>
        [Crestron.Logos.SplusObjects.SplusStructAttribute(-1, true, false)]
        public class SplusNVRAM : Crestron.Logos.SplusObjects.SplusStructureBase
        {
            public SplusNVRAM( Crestron.Logos.SplusObjects.SplusObject __caller__ ) : base ( __caller__ ) {}
            
            
            
            
        }
        
        /// <summary>
        /// Index keys for the thirteen digital inputs, 0 to 12. Each value is passed both to the
        /// signal's constructor and as its key in m_DigitalInputList, so the two must stay equal.
        /// Renumbering one without the other would tie a handler to the wrong input.
        /// </summary>
        const uint SETOFF__DigitalInput__ = 0;
        const uint SETMAX__DigitalInput__ = 1;
        const uint SETMIN__DigitalInput__ = 2;
        const uint ONSTEPUP__DigitalInput__ = 3;
        const uint STEPDOWNOFF__DigitalInput__ = 4;
        const uint STEPUP__DigitalInput__ = 5;
        const uint STEPDOWN__DigitalInput__ = 6;
        const uint FADETOOFF__DigitalInput__ = 7;
        const uint FADETOMAX__DigitalInput__ = 8;
        const uint FADETOMIN__DigitalInput__ = 9;
        const uint SETARCLEVEL__DigitalInput__ = 10;
        const uint SETCOLOUR__DigitalInput__ = 11;
        const uint SETCOLOURTEMP__DigitalInput__ = 12;
        /// <summary>
        /// Index keys 0 to 7 for the analog inputs. They form a numbering separate from the digital
        /// inputs and the outputs, so reusing 0 here does not clash with SETOFF.
        /// </summary>
        const uint ARCLEVEL__POUND____AnalogSerialInput__ = 0;
        const uint RED__POUND____AnalogSerialInput__ = 1;
        const uint GREEN__POUND____AnalogSerialInput__ = 2;
        const uint BLUE__POUND____AnalogSerialInput__ = 3;
        const uint WHITE__POUND____AnalogSerialInput__ = 4;
        const uint AMBER__POUND____AnalogSerialInput__ = 5;
        const uint FREECOLOUR__POUND____AnalogSerialInput__ = 6;
        const uint COLOURTEMPKELVIN__POUND____AnalogSerialInput__ = 7;
        /// <summary>
        /// Index keys 0 to 7 for the analog feedback outputs, which are kept in their own list,
        /// m_AnalogOutputList.
        /// </summary>
        const uint ARCLEVELFB__POUND____AnalogSerialOutput__ = 0;
        const uint REDFB__POUND____AnalogSerialOutput__ = 1;
        const uint GREENFB__POUND____AnalogSerialOutput__ = 2;
        const uint BLUEFB__POUND____AnalogSerialOutput__ = 3;
        const uint WHITEFB__POUND____AnalogSerialOutput__ = 4;
        const uint AMBERFB__POUND____AnalogSerialOutput__ = 5;
        const uint FREECOLOURFB__POUND____AnalogSerialOutput__ = 6;
        const uint COLOURTEMPKELVINFB__POUND____AnalogSerialOutput__ = 7;
        /// <summary>
        /// Keys for the two ushort parameters, registered in m_ParameterList. They start at 10
        /// rather than 0, and the same values must be used in the constructor and in the list
        /// registration.
        /// </summary>
        const uint PARENTID__Parameter__ = 10;
        const uint GROUPNUMBER__Parameter__ = 11;
        
        /// <summary>
        /// Command and mode inputs. The mode inputs SETARCLEVEL, SETCOLOUR and SETCOLOURTEMP are
        /// also read by level, instead of by push, inside the analog change handlers.
        /// </summary>
        Crestron.Logos.SplusObjects.DigitalInput SETOFF;
        Crestron.Logos.SplusObjects.DigitalInput SETMAX;
        Crestron.Logos.SplusObjects.DigitalInput SETMIN;
        Crestron.Logos.SplusObjects.DigitalInput ONSTEPUP;
        Crestron.Logos.SplusObjects.DigitalInput STEPDOWNOFF;
        Crestron.Logos.SplusObjects.DigitalInput STEPUP;
        Crestron.Logos.SplusObjects.DigitalInput STEPDOWN;
        Crestron.Logos.SplusObjects.DigitalInput FADETOOFF;
        Crestron.Logos.SplusObjects.DigitalInput FADETOMAX;
        Crestron.Logos.SplusObjects.DigitalInput FADETOMIN;
        Crestron.Logos.SplusObjects.DigitalInput SETARCLEVEL;
        Crestron.Logos.SplusObjects.DigitalInput SETCOLOUR;
        Crestron.Logos.SplusObjects.DigitalInput SETCOLOURTEMP;
        /// <summary>
        /// Value inputs. Handlers read UshortValue at the moment they run, so a command always
        /// sends the latest values present on these inputs.
        /// </summary>
        Crestron.Logos.SplusObjects.AnalogInput ARCLEVEL__POUND__;
        Crestron.Logos.SplusObjects.AnalogInput RED__POUND__;
        Crestron.Logos.SplusObjects.AnalogInput GREEN__POUND__;
        Crestron.Logos.SplusObjects.AnalogInput BLUE__POUND__;
        Crestron.Logos.SplusObjects.AnalogInput WHITE__POUND__;
        Crestron.Logos.SplusObjects.AnalogInput AMBER__POUND__;
        Crestron.Logos.SplusObjects.AnalogInput FREECOLOUR__POUND__;
        Crestron.Logos.SplusObjects.AnalogInput COLOURTEMPKELVIN__POUND__;
        /// <summary>
        /// Feedback outputs. Only the On...UPDATED callbacks write them, so each one shows the last
        /// value G_GROUP reported, not the value that was requested.
        /// </summary>
        Crestron.Logos.SplusObjects.AnalogOutput ARCLEVELFB__POUND__;
        Crestron.Logos.SplusObjects.AnalogOutput REDFB__POUND__;
        Crestron.Logos.SplusObjects.AnalogOutput GREENFB__POUND__;
        Crestron.Logos.SplusObjects.AnalogOutput BLUEFB__POUND__;
        Crestron.Logos.SplusObjects.AnalogOutput WHITEFB__POUND__;
        Crestron.Logos.SplusObjects.AnalogOutput AMBERFB__POUND__;
        Crestron.Logos.SplusObjects.AnalogOutput FREECOLOURFB__POUND__;
        Crestron.Logos.SplusObjects.AnalogOutput COLOURTEMPKELVINFB__POUND__;
        /// <summary>
        /// Read once, in FunctionMain, as the arguments to G_GROUP.Initialise. They are not read
        /// anywhere else.
        /// </summary>
        Crestron.Logos.SplusObjects.UShortParameter PARENTID;
        Crestron.Logos.SplusObjects.UShortParameter GROUPNUMBER;
        
        /// <summary>
        /// The single group instance that every handler talks to. It is created in
        /// LogosSimplSharpInitialize and must exist before any handler or FunctionMain dereferences
        /// it.
        /// </summary>
        Zenvatix.SimplSharp.Zencontrol.SPlus.SPlusGroup G_GROUP;
        
        /// <summary>
        /// Holds the empty NVRAM structure, which LogosSplusInitialize then assigns to the base
        /// class's NVRAM property.
        /// </summary>
        SplusNVRAM _SplusNVRAM;
        
        private static Crestron.SimplSharp.CCriticalSection g_criticalSection = new Crestron.SimplSharp.CCriticalSection();
        
        
        /// <summary>
        /// Called by G_GROUP through the LevelUpdated delegate set in FunctionMain. It opens a
        /// delegate-thread context, copies LEVEL unchanged to ARCLEVELFB#, and always calls
        /// ObjectFinallyHandler through the finally block. There is no catch here, so an exception
        /// from the output write is not handled in this method.
        /// </summary>
        public void ONLEVELUPDATED ( ushort LEVEL )
        {
        try
        {
            SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
            
            __context__.SourceCodeLine = 191;
            ARCLEVELFB__POUND__  .Value = (ushort) ( LEVEL ) ; 
        }
        finally { ObjectFinallyHandler( ); }
        
        }
        
    
    /// <summary>
    /// Target of the RgbUpdated delegate. It writes the three channels to their feedback outputs
    /// one after another in the order red, green, blue. Any reader of the outputs between these
    /// writes can see a mix of old and new values.
    /// </summary>
    public void ONRGBUPDATED ( ushort RED, ushort GREEN, ushort BLUE )
        {
        try
        {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 196;
        REDFB__POUND__  .Value = (ushort) ( RED ) ; 
        __context__.SourceCodeLine = 197;
        GREENFB__POUND__  .Value = (ushort) ( GREEN ) ; 
        __context__.SourceCodeLine = 198;
        BLUEFB__POUND__  .Value = (ushort) ( BLUE ) ; 
        }
        finally { ObjectFinallyHandler( ); }
        
        }
        
    
    /// <summary>
    /// Target of the WhiteUpdated delegate; it mirrors WHITE onto WHITEFB#.
    /// </summary>
    public void ONWHITEUPDATED ( ushort WHITE )
        {
        try
        {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 203;
        WHITEFB__POUND__  .Value = (ushort) ( WHITE ) ; 
        }
        finally { ObjectFinallyHandler( ); }
        
        }
        
    
    /// <summary>
    /// Target of the AmberUpdated delegate; it mirrors AMBER onto AMBERFB#.
    /// </summary>
    public void ONAMBERUPDATED ( ushort AMBER )
        {
        try
        {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 208;
        AMBERFB__POUND__  .Value = (ushort) ( AMBER ) ; 
        }
        finally { ObjectFinallyHandler( ); }
        
        }
        
    
    /// <summary>
    /// Target of the FreeColourUpdated delegate; it mirrors FREECOLOUR onto FREECOLOURFB#.
    /// </summary>
    public void ONFREECOLOURUPDATED ( ushort FREECOLOUR )
        {
        try
        {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 213;
        FREECOLOURFB__POUND__  .Value = (ushort) ( FREECOLOUR ) ; 
        }
        finally { ObjectFinallyHandler( ); }
        
        }
        
    
    /// <summary>
    /// Target of the ColourTempUpdated delegate; it copies the Kelvin value unchanged to
    /// COLOURTEMPKELVINFB#.
    /// </summary>
    public void ONCOLOURTEMPUPDATED ( ushort KELVIN )
        {
        try
        {
        SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
        
        __context__.SourceCodeLine = 218;
        COLOURTEMPKELVINFB__POUND__  .Value = (ushort) ( KELVIN ) ; 
        }
        finally { ObjectFinallyHandler( ); }
        
        }
        
    
    /// <summary>
    /// Runs on each rising edge of SETMAX and calls SetMax with no arguments. Like every push and
    /// change handler here, it casts the event argument, hands any exception to ObjectCatchHandler,
    /// and returns this.
    /// </summary>
    object SETMAX_OnPush_0 ( Object __EventInfo__ )
    
        { 
        // The runtime passes the event as object. It is cast to SignalEventArgs so that both the
        // thread start code and the finally handler receive the same signal event.
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try { SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        
        __context__.SourceCodeLine = 94;
        ((Zenvatix.SimplSharp.Zencontrol.SPlus.ASPlusCommandable)G_GROUP) . SetMax ( ) ; 
        
        
        }
        catch(Exception e) { ObjectCatchHandler( e ); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
    /// <summary>
    /// On a SETOFF push, calls SetOff on the group. No analog input is read.
    /// </summary>
    object SETOFF_OnPush_1 ( Object __EventInfo__ )
    
        { 
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try { SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        
        __context__.SourceCodeLine = 99;
        ((Zenvatix.SimplSharp.Zencontrol.SPlus.ASPlusCommandable)G_GROUP) . SetOff ( ) ; 
        
        
        }
        catch(Exception e) { ObjectCatchHandler( e ); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
    /// <summary>
    /// On a SETMIN push, calls SetMin on the group with no value.
    /// </summary>
    object SETMIN_OnPush_2 ( Object __EventInfo__ )
    
        { 
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try { SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        
        __context__.SourceCodeLine = 104;
        ((Zenvatix.SimplSharp.Zencontrol.SPlus.ASPlusCommandable)G_GROUP) . SetMin ( ) ; 
        
        
        }
        catch(Exception e) { ObjectCatchHandler( e ); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
    /// <summary>
    /// On an ONSTEPUP push, calls OnStepUp. Holding the input does not repeat the call; only the
    /// rising edge triggers it.
    /// </summary>
    object ONSTEPUP_OnPush_3 ( Object __EventInfo__ )
    
        { 
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try { SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        
        __context__.SourceCodeLine = 109;
        ((Zenvatix.SimplSharp.Zencontrol.SPlus.ASPlusCommandable)G_GROUP) . OnStepUp ( ) ; 
        
        
        }
        catch(Exception e) { ObjectCatchHandler( e ); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
    /// <summary>
    /// On a STEPDOWNOFF push, calls StepDownOff once per rising edge.
    /// </summary>
    object STEPDOWNOFF_OnPush_4 ( Object __EventInfo__ )
    
        { 
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try { SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        
        __context__.SourceCodeLine = 114;
        ((Zenvatix.SimplSharp.Zencontrol.SPlus.ASPlusCommandable)G_GROUP) . StepDownOff ( ) ; 
        
        
        }
        catch(Exception e) { ObjectCatchHandler( e ); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
    /// <summary>
    /// On a STEPUP push, calls StepUp once; repeated steps need repeated pulses.
    /// </summary>
    object STEPUP_OnPush_5 ( Object __EventInfo__ )
    
        { 
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try { SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        
        __context__.SourceCodeLine = 119;
        ((Zenvatix.SimplSharp.Zencontrol.SPlus.ASPlusCommandable)G_GROUP) . StepUp ( ) ; 
        
        
        }
        catch(Exception e) { ObjectCatchHandler( e ); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
    /// <summary>
    /// On a STEPDOWN push, calls StepDown once per rising edge.
    /// </summary>
    object STEPDOWN_OnPush_6 ( Object __EventInfo__ )
    
        { 
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try { SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        
        __context__.SourceCodeLine = 124;
        ((Zenvatix.SimplSharp.Zencontrol.SPlus.ASPlusCommandable)G_GROUP) . StepDown ( ) ; 
        
        
        }
        catch(Exception e) { ObjectCatchHandler( e ); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
    /// <summary>
    /// On a SETARCLEVEL push, sends the current ARCLEVEL# value right away. This covers the case
    /// where the level was set before the mode input went high. For example, ARCLEVEL# at 200
    /// followed by a SETARCLEVEL pulse gives SetArcLevel(200).
    /// </summary>
    object SETARCLEVEL_OnPush_7 ( Object __EventInfo__ )
    
        { 
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try { SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        
        __context__.SourceCodeLine = 129;
        ((Zenvatix.SimplSharp.Zencontrol.SPlus.ASPlusCommandable)G_GROUP) . SetArcLevel ( (ushort)( ARCLEVEL__POUND__  .UshortValue ) ) ; 
        
        
        }
        catch(Exception e) { ObjectCatchHandler( e ); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
    /// <summary>
    /// On a SETCOLOUR push, sends all seven values in this order: arc level, red, green, blue,
    /// white, amber, free colour. The arc level goes first, so a colour command carries the level
    /// with it. Unlike the change handlers, this runs whatever SETARCLEVEL and SETCOLOURTEMP are
    /// doing.
    /// </summary>
    object SETCOLOUR_OnPush_8 ( Object __EventInfo__ )
    
        { 
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try { SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        
        __context__.SourceCodeLine = 134;
        ((Zenvatix.SimplSharp.Zencontrol.SPlus.ASPlusCommandable)G_GROUP) . SetColour ( (ushort)( ARCLEVEL__POUND__  .UshortValue ), (ushort)( RED__POUND__  .UshortValue ), (ushort)( GREEN__POUND__  .UshortValue ), (ushort)( BLUE__POUND__  .UshortValue ), (ushort)( WHITE__POUND__  .UshortValue ), (ushort)( AMBER__POUND__  .UshortValue ), (ushort)( FREECOLOUR__POUND__  .UshortValue ) ) ; 
        
        
        }
        catch(Exception e) { ObjectCatchHandler( e ); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
    /// <summary>
    /// On a SETCOLOURTEMP push, sends the arc level and then the Kelvin value. For example, with
    /// ARCLEVEL# at 128 and COLOURTEMPKELVIN# at 3000, it calls SetColourTemp(128, 3000).
    /// </summary>
    object SETCOLOURTEMP_OnPush_9 ( Object __EventInfo__ )
    
        { 
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try { SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        
        __context__.SourceCodeLine = 139;
        ((Zenvatix.SimplSharp.Zencontrol.SPlus.ASPlusCommandable)G_GROUP) . SetColourTemp ( (ushort)( ARCLEVEL__POUND__  .UshortValue ), (ushort)( COLOURTEMPKELVIN__POUND__  .UshortValue ) ) ; 
        
        
        }
        catch(Exception e) { ObjectCatchHandler( e ); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
    /// <summary>
    /// On a FADETOOFF push, calls FadeToOff. No level is read.
    /// </summary>
    object FADETOOFF_OnPush_10 ( Object __EventInfo__ )
    
        { 
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try { SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        
        __context__.SourceCodeLine = 144;
        ((Zenvatix.SimplSharp.Zencontrol.SPlus.ASPlusCommandable)G_GROUP) . FadeToOff ( ) ; 
        
        
        }
        catch(Exception e) { ObjectCatchHandler( e ); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
    /// <summary>
    /// On a FADETOMAX push, calls FadeToMax once.
    /// </summary>
    object FADETOMAX_OnPush_11 ( Object __EventInfo__ )
    
        { 
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try { SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        
        __context__.SourceCodeLine = 149;
        ((Zenvatix.SimplSharp.Zencontrol.SPlus.ASPlusCommandable)G_GROUP) . FadeToMax ( ) ; 
        
        
        }
        catch(Exception e) { ObjectCatchHandler( e ); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
    /// <summary>
    /// On a FADETOMIN push, calls FadeToMin once.
    /// </summary>
    object FADETOMIN_OnPush_12 ( Object __EventInfo__ )
    
        { 
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try { SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        
        __context__.SourceCodeLine = 154;
        ((Zenvatix.SimplSharp.Zencontrol.SPlus.ASPlusCommandable)G_GROUP) . FadeToMin ( ) ; 
        
        
        }
        catch(Exception e) { ObjectCatchHandler( e ); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
    /// <summary>
    /// Runs on every change of ARCLEVEL#. The level belongs to all three commands, so the current
    /// mode decides which command is resent. That mode is set by whichever single input among
    /// SETARCLEVEL, SETCOLOUR and SETCOLOURTEMP is high.
    /// </summary>
    object ARCLEVEL__POUND___OnChange_13 ( Object __EventInfo__ )
    
        { 
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try { SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        
        __context__.SourceCodeLine = 159;
        // Arc-level mode requires SETARCLEVEL high with the other two low. If two or more mode
        // inputs are high, none of the three branches match and the change sends nothing. For
        // example, SETARCLEVEL=1 with SETCOLOUR=1 fails this test and both later tests. With all
        // three low, nothing is sent either.
        if (Functions.TestForTrue ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.BoolToInt (SETARCLEVEL  .Value == 1) ) && Functions.TestForTrue ( Functions.BoolToInt (SETCOLOUR  .Value == 0) ) )  ) && Functions.TestForTrue ( Functions.BoolToInt (SETCOLOURTEMP  .Value == 0) ) )  ) ) 
            { 
            __context__.SourceCodeLine = 161;
            ((Zenvatix.SimplSharp.Zencontrol.SPlus.ASPlusCommandable)G_GROUP) . SetArcLevel ( (ushort)( ARCLEVEL__POUND__  .UshortValue ) ) ; 
            }
        
        else 
            {
            __context__.SourceCodeLine = 163;
            // Colour mode: only SETCOLOUR is high. The new level is sent together with the current
            // value of every colour channel.
            if (Functions.TestForTrue ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.BoolToInt (SETARCLEVEL  .Value == 0) ) && Functions.TestForTrue ( Functions.BoolToInt (SETCOLOUR  .Value == 1) ) )  ) && Functions.TestForTrue ( Functions.BoolToInt (SETCOLOURTEMP  .Value == 0) ) )  ) ) 
                { 
                __context__.SourceCodeLine = 165;
                ((Zenvatix.SimplSharp.Zencontrol.SPlus.ASPlusCommandable)G_GROUP) . SetColour ( (ushort)( ARCLEVEL__POUND__  .UshortValue ), (ushort)( RED__POUND__  .UshortValue ), (ushort)( GREEN__POUND__  .UshortValue ), (ushort)( BLUE__POUND__  .UshortValue ), (ushort)( WHITE__POUND__  .UshortValue ), (ushort)( AMBER__POUND__  .UshortValue ), (ushort)( FREECOLOUR__POUND__  .UshortValue ) ) ; 
                }
            
            else 
                {
                __context__.SourceCodeLine = 167;
                // Colour-temperature mode: only SETCOLOURTEMP is high. The new level is sent along
                // with the current Kelvin value.
                if (Functions.TestForTrue ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.BoolToInt (SETARCLEVEL  .Value == 0) ) && Functions.TestForTrue ( Functions.BoolToInt (SETCOLOUR  .Value == 0) ) )  ) && Functions.TestForTrue ( Functions.BoolToInt (SETCOLOURTEMP  .Value == 1) ) )  ) ) 
                    { 
                    __context__.SourceCodeLine = 169;
                    ((Zenvatix.SimplSharp.Zencontrol.SPlus.ASPlusCommandable)G_GROUP) . SetColourTemp ( (ushort)( ARCLEVEL__POUND__  .UshortValue ), (ushort)( COLOURTEMPKELVIN__POUND__  .UshortValue ) ) ; 
                    }
                
                }
            
            }
        
        
        }
        catch(Exception e) { ObjectCatchHandler( e ); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
    /// <summary>
    /// Shared change handler for RED#, GREEN#, BLUE#, WHITE#, AMBER# and FREECOLOUR#. A change on
    /// any of these inputs resends all seven values, so each channel update also repeats the
    /// current arc level.
    /// </summary>
    object RED__POUND___OnChange_14 ( Object __EventInfo__ )
    
        { 
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try { SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        
        __context__.SourceCodeLine = 175;
        // Acts only in colour mode, when SETCOLOUR alone is high. For example, RED# changing while
        // SETARCLEVEL is high, or while both SETCOLOUR and SETCOLOURTEMP are high, sends nothing.
        if (Functions.TestForTrue ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.BoolToInt (SETARCLEVEL  .Value == 0) ) && Functions.TestForTrue ( Functions.BoolToInt (SETCOLOUR  .Value == 1) ) )  ) && Functions.TestForTrue ( Functions.BoolToInt (SETCOLOURTEMP  .Value == 0) ) )  ) ) 
            { 
            __context__.SourceCodeLine = 177;
            ((Zenvatix.SimplSharp.Zencontrol.SPlus.ASPlusCommandable)G_GROUP) . SetColour ( (ushort)( ARCLEVEL__POUND__  .UshortValue ), (ushort)( RED__POUND__  .UshortValue ), (ushort)( GREEN__POUND__  .UshortValue ), (ushort)( BLUE__POUND__  .UshortValue ), (ushort)( WHITE__POUND__  .UshortValue ), (ushort)( AMBER__POUND__  .UshortValue ), (ushort)( FREECOLOUR__POUND__  .UshortValue ) ) ; 
            }
        
        
        }
        catch(Exception e) { ObjectCatchHandler( e ); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
    /// <summary>
    /// Runs when COLOURTEMPKELVIN# changes and resends level and Kelvin, but only in
    /// colour-temperature mode.
    /// </summary>
    object COLOURTEMPKELVIN__POUND___OnChange_15 ( Object __EventInfo__ )
    
        { 
        Crestron.Logos.SplusObjects.SignalEventArgs __SignalEventArg__ = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
        try { SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
        
        
        __context__.SourceCodeLine = 183;
        // The same exclusive test as the third branch of the ARCLEVEL# handler: SETCOLOURTEMP must
        // be the only mode input that is high.
        if (Functions.TestForTrue ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.BoolToInt ( Functions.TestForTrue ( Functions.BoolToInt (SETARCLEVEL  .Value == 0) ) && Functions.TestForTrue ( Functions.BoolToInt (SETCOLOUR  .Value == 0) ) )  ) && Functions.TestForTrue ( Functions.BoolToInt (SETCOLOURTEMP  .Value == 1) ) )  ) ) 
            { 
            __context__.SourceCodeLine = 185;
            ((Zenvatix.SimplSharp.Zencontrol.SPlus.ASPlusCommandable)G_GROUP) . SetColourTemp ( (ushort)( ARCLEVEL__POUND__  .UshortValue ), (ushort)( COLOURTEMPKELVIN__POUND__  .UshortValue ) ) ; 
            }
        
        
        }
        catch(Exception e) { ObjectCatchHandler( e ); }
        finally { ObjectFinallyHandler( __SignalEventArg__ ); }
        return this;
        
    }
    
/// <summary>
/// Startup body. It attaches the six feedback delegates to G_GROUP and then calls Initialise. It
/// returns its argument unchanged.
/// </summary>
public override object FunctionMain (  object __obj__ ) 
    { 
        try
        {
        SplusExecutionContext __context__ = SplusFunctionMainStartCode();
        
        
        // The delegates are set before Initialise. That way, any level or colour update raised
        // once Initialise runs already has a handler to reach the feedback outputs. The cast to
        // ASPlusCommandable gives access to the delegate properties.
        __context__.SourceCodeLine = 227;
        ((Zenvatix.SimplSharp.Zencontrol.SPlus.ASPlusCommandable)G_GROUP) . LevelUpdated  = new Zenvatix.SimplSharp.Zencontrol.UshortDelegate( ONLEVELUPDATED) ; 
        __context__.SourceCodeLine = 228;
        ((Zenvatix.SimplSharp.Zencontrol.SPlus.ASPlusCommandable)G_GROUP) . RgbUpdated  = new Zenvatix.SimplSharp.Zencontrol.RgbUShortDelegate( ONRGBUPDATED) ; 
        __context__.SourceCodeLine = 229;
        ((Zenvatix.SimplSharp.Zencontrol.SPlus.ASPlusCommandable)G_GROUP) . WhiteUpdated  = new Zenvatix.SimplSharp.Zencontrol.UshortDelegate( ONWHITEUPDATED) ; 
        __context__.SourceCodeLine = 230;
        ((Zenvatix.SimplSharp.Zencontrol.SPlus.ASPlusCommandable)G_GROUP) . AmberUpdated  = new Zenvatix.SimplSharp.Zencontrol.UshortDelegate( ONAMBERUPDATED) ; 
        __context__.SourceCodeLine = 231;
        ((Zenvatix.SimplSharp.Zencontrol.SPlus.ASPlusCommandable)G_GROUP) . FreeColourUpdated  = new Zenvatix.SimplSharp.Zencontrol.UshortDelegate( ONFREECOLOURUPDATED) ; 
        __context__.SourceCodeLine = 232;
        ((Zenvatix.SimplSharp.Zencontrol.SPlus.ASPlusCommandable)G_GROUP) . ColourTempUpdated  = new Zenvatix.SimplSharp.Zencontrol.UshortDelegate( ONCOLOURTEMPUPDATED) ; 
        // Passes the two parameters, parent ID first and then group number. Both are read here
        // only once, so a parameter change later is not seen by the group.
        __context__.SourceCodeLine = 233;
        G_GROUP.Initialise( (ushort)( PARENTID  .Value ), (ushort)( GROUPNUMBER  .Value )) ; 
        
        
        }
        catch(Exception e) { ObjectCatchHandler( e ); }
        finally { ObjectFinallyHandler( ); }
        return __obj__;
        
    }
    
/// <summary>
/// Builds every signal object and registers it in the matching base-class list under its index
/// constant. It then attaches the push and change handlers, and finally sets up NVRAM. Signals must
/// exist before handlers are attached to them, which this order guarantees.
/// </summary>
public override void LogosSplusInitialize()
    {
        _SplusNVRAM = new SplusNVRAM( this );
        
        // Each signal follows one pattern: construct it with its index, then add it to the list
        // under that same index. Adding the same key twice to a list would not give two signals on
        // one index.
        SETOFF = new Crestron.Logos.SplusObjects.DigitalInput( SETOFF__DigitalInput__, this );
        m_DigitalInputList.Add( SETOFF__DigitalInput__, SETOFF );
        
        SETMAX = new Crestron.Logos.SplusObjects.DigitalInput( SETMAX__DigitalInput__, this );
        m_DigitalInputList.Add( SETMAX__DigitalInput__, SETMAX );
        
        SETMIN = new Crestron.Logos.SplusObjects.DigitalInput( SETMIN__DigitalInput__, this );
        m_DigitalInputList.Add( SETMIN__DigitalInput__, SETMIN );
        
        ONSTEPUP = new Crestron.Logos.SplusObjects.DigitalInput( ONSTEPUP__DigitalInput__, this );
        m_DigitalInputList.Add( ONSTEPUP__DigitalInput__, ONSTEPUP );
        
        STEPDOWNOFF = new Crestron.Logos.SplusObjects.DigitalInput( STEPDOWNOFF__DigitalInput__, this );
        m_DigitalInputList.Add( STEPDOWNOFF__DigitalInput__, STEPDOWNOFF );
        
        STEPUP = new Crestron.Logos.SplusObjects.DigitalInput( STEPUP__DigitalInput__, this );
        m_DigitalInputList.Add( STEPUP__DigitalInput__, STEPUP );
        
        STEPDOWN = new Crestron.Logos.SplusObjects.DigitalInput( STEPDOWN__DigitalInput__, this );
        m_DigitalInputList.Add( STEPDOWN__DigitalInput__, STEPDOWN );
        
        FADETOOFF = new Crestron.Logos.SplusObjects.DigitalInput( FADETOOFF__DigitalInput__, this );
        m_DigitalInputList.Add( FADETOOFF__DigitalInput__, FADETOOFF );
        
        FADETOMAX = new Crestron.Logos.SplusObjects.DigitalInput( FADETOMAX__DigitalInput__, this );
        m_DigitalInputList.Add( FADETOMAX__DigitalInput__, FADETOMAX );
        
        FADETOMIN = new Crestron.Logos.SplusObjects.DigitalInput( FADETOMIN__DigitalInput__, this );
        m_DigitalInputList.Add( FADETOMIN__DigitalInput__, FADETOMIN );
        
        SETARCLEVEL = new Crestron.Logos.SplusObjects.DigitalInput( SETARCLEVEL__DigitalInput__, this );
        m_DigitalInputList.Add( SETARCLEVEL__DigitalInput__, SETARCLEVEL );
        
        SETCOLOUR = new Crestron.Logos.SplusObjects.DigitalInput( SETCOLOUR__DigitalInput__, this );
        m_DigitalInputList.Add( SETCOLOUR__DigitalInput__, SETCOLOUR );
        
        SETCOLOURTEMP = new Crestron.Logos.SplusObjects.DigitalInput( SETCOLOURTEMP__DigitalInput__, this );
        m_DigitalInputList.Add( SETCOLOURTEMP__DigitalInput__, SETCOLOURTEMP );
        
        // Analog inputs are registered in m_AnalogInputList. This list is separate from the
        // digital list, so their indices may overlap.
        ARCLEVEL__POUND__ = new Crestron.Logos.SplusObjects.AnalogInput( ARCLEVEL__POUND____AnalogSerialInput__, this );
        m_AnalogInputList.Add( ARCLEVEL__POUND____AnalogSerialInput__, ARCLEVEL__POUND__ );
        
        RED__POUND__ = new Crestron.Logos.SplusObjects.AnalogInput( RED__POUND____AnalogSerialInput__, this );
        m_AnalogInputList.Add( RED__POUND____AnalogSerialInput__, RED__POUND__ );
        
        GREEN__POUND__ = new Crestron.Logos.SplusObjects.AnalogInput( GREEN__POUND____AnalogSerialInput__, this );
        m_AnalogInputList.Add( GREEN__POUND____AnalogSerialInput__, GREEN__POUND__ );
        
        BLUE__POUND__ = new Crestron.Logos.SplusObjects.AnalogInput( BLUE__POUND____AnalogSerialInput__, this );
        m_AnalogInputList.Add( BLUE__POUND____AnalogSerialInput__, BLUE__POUND__ );
        
        WHITE__POUND__ = new Crestron.Logos.SplusObjects.AnalogInput( WHITE__POUND____AnalogSerialInput__, this );
        m_AnalogInputList.Add( WHITE__POUND____AnalogSerialInput__, WHITE__POUND__ );
        
        AMBER__POUND__ = new Crestron.Logos.SplusObjects.AnalogInput( AMBER__POUND____AnalogSerialInput__, this );
        m_AnalogInputList.Add( AMBER__POUND____AnalogSerialInput__, AMBER__POUND__ );
        
        FREECOLOUR__POUND__ = new Crestron.Logos.SplusObjects.AnalogInput( FREECOLOUR__POUND____AnalogSerialInput__, this );
        m_AnalogInputList.Add( FREECOLOUR__POUND____AnalogSerialInput__, FREECOLOUR__POUND__ );
        
        COLOURTEMPKELVIN__POUND__ = new Crestron.Logos.SplusObjects.AnalogInput( COLOURTEMPKELVIN__POUND____AnalogSerialInput__, this );
        m_AnalogInputList.Add( COLOURTEMPKELVIN__POUND____AnalogSerialInput__, COLOURTEMPKELVIN__POUND__ );
        
        // The feedback outputs go into m_AnalogOutputList and are written only by the delegate
        // callbacks.
        ARCLEVELFB__POUND__ = new Crestron.Logos.SplusObjects.AnalogOutput( ARCLEVELFB__POUND____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( ARCLEVELFB__POUND____AnalogSerialOutput__, ARCLEVELFB__POUND__ );
        
        REDFB__POUND__ = new Crestron.Logos.SplusObjects.AnalogOutput( REDFB__POUND____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( REDFB__POUND____AnalogSerialOutput__, REDFB__POUND__ );
        
        GREENFB__POUND__ = new Crestron.Logos.SplusObjects.AnalogOutput( GREENFB__POUND____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( GREENFB__POUND____AnalogSerialOutput__, GREENFB__POUND__ );
        
        BLUEFB__POUND__ = new Crestron.Logos.SplusObjects.AnalogOutput( BLUEFB__POUND____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( BLUEFB__POUND____AnalogSerialOutput__, BLUEFB__POUND__ );
        
        WHITEFB__POUND__ = new Crestron.Logos.SplusObjects.AnalogOutput( WHITEFB__POUND____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( WHITEFB__POUND____AnalogSerialOutput__, WHITEFB__POUND__ );
        
        AMBERFB__POUND__ = new Crestron.Logos.SplusObjects.AnalogOutput( AMBERFB__POUND____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( AMBERFB__POUND____AnalogSerialOutput__, AMBERFB__POUND__ );
        
        FREECOLOURFB__POUND__ = new Crestron.Logos.SplusObjects.AnalogOutput( FREECOLOURFB__POUND____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( FREECOLOURFB__POUND____AnalogSerialOutput__, FREECOLOURFB__POUND__ );
        
        COLOURTEMPKELVINFB__POUND__ = new Crestron.Logos.SplusObjects.AnalogOutput( COLOURTEMPKELVINFB__POUND____AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( COLOURTEMPKELVINFB__POUND____AnalogSerialOutput__, COLOURTEMPKELVINFB__POUND__ );
        
        // Parameters are registered by the keys 10 and 11 in m_ParameterList, and FunctionMain
        // reads them through these fields.
        PARENTID = new Crestron.Logos.SplusObjects.UShortParameter( PARENTID__Parameter__, this );
        m_ParameterList.Add( PARENTID__Parameter__, PARENTID );
        
        GROUPNUMBER = new Crestron.Logos.SplusObjects.UShortParameter( GROUPNUMBER__Parameter__, this );
        m_ParameterList.Add( GROUPNUMBER__Parameter__, GROUPNUMBER );
        
        
        // Every command input reacts only to OnDigitalPush, the rising edge, so a release does not
        // call the group. SETOFF is registered after SETMAX here; the index order does not affect
        // which handler a signal gets.
        SETMAX.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper ( new Amib.Threading.Internal.SmartThreadSPLUSGLobalEventHandler ( SETMAX_OnPush_0 ), false ) );
        SETOFF.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper ( new Amib.Threading.Internal.SmartThreadSPLUSGLobalEventHandler ( SETOFF_OnPush_1 ), false ) );
        SETMIN.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper ( new Amib.Threading.Internal.SmartThreadSPLUSGLobalEventHandler ( SETMIN_OnPush_2 ), false ) );
        ONSTEPUP.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper ( new Amib.Threading.Internal.SmartThreadSPLUSGLobalEventHandler ( ONSTEPUP_OnPush_3 ), false ) );
        STEPDOWNOFF.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper ( new Amib.Threading.Internal.SmartThreadSPLUSGLobalEventHandler ( STEPDOWNOFF_OnPush_4 ), false ) );
        STEPUP.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper ( new Amib.Threading.Internal.SmartThreadSPLUSGLobalEventHandler ( STEPUP_OnPush_5 ), false ) );
        STEPDOWN.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper ( new Amib.Threading.Internal.SmartThreadSPLUSGLobalEventHandler ( STEPDOWN_OnPush_6 ), false ) );
        // The three mode inputs send their values on push. After that, while one stays high alone,
        // the change handlers keep the group in step with the analog inputs.
        SETARCLEVEL.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper ( new Amib.Threading.Internal.SmartThreadSPLUSGLobalEventHandler ( SETARCLEVEL_OnPush_7 ), false ) );
        SETCOLOUR.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper ( new Amib.Threading.Internal.SmartThreadSPLUSGLobalEventHandler ( SETCOLOUR_OnPush_8 ), false ) );
        SETCOLOURTEMP.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper ( new Amib.Threading.Internal.SmartThreadSPLUSGLobalEventHandler ( SETCOLOURTEMP_OnPush_9 ), false ) );
        FADETOOFF.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper ( new Amib.Threading.Internal.SmartThreadSPLUSGLobalEventHandler ( FADETOOFF_OnPush_10 ), false ) );
        FADETOMAX.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper ( new Amib.Threading.Internal.SmartThreadSPLUSGLobalEventHandler ( FADETOMAX_OnPush_11 ), false ) );
        FADETOMIN.OnDigitalPush.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper ( new Amib.Threading.Internal.SmartThreadSPLUSGLobalEventHandler ( FADETOMIN_OnPush_12 ), false ) );
        // Change handlers attach to OnAnalogChange, so they fire when a value changes, not on
        // every resend of the same value.
        ARCLEVEL__POUND__.OnAnalogChange.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper ( new Amib.Threading.Internal.SmartThreadSPLUSGLobalEventHandler ( ARCLEVEL__POUND___OnChange_13 ), false ) );
        RED__POUND__.OnAnalogChange.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper ( new Amib.Threading.Internal.SmartThreadSPLUSGLobalEventHandler ( RED__POUND___OnChange_14 ), false ) );
        // GREEN#, BLUE#, WHITE#, AMBER# and FREECOLOUR# all reuse the RED# handler, since each of
        // them leads to the same full SetColour call.
        GREEN__POUND__.OnAnalogChange.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper ( new Amib.Threading.Internal.SmartThreadSPLUSGLobalEventHandler ( RED__POUND___OnChange_14 ), false ) );
        BLUE__POUND__.OnAnalogChange.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper ( new Amib.Threading.Internal.SmartThreadSPLUSGLobalEventHandler ( RED__POUND___OnChange_14 ), false ) );
        WHITE__POUND__.OnAnalogChange.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper ( new Amib.Threading.Internal.SmartThreadSPLUSGLobalEventHandler ( RED__POUND___OnChange_14 ), false ) );
        AMBER__POUND__.OnAnalogChange.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper ( new Amib.Threading.Internal.SmartThreadSPLUSGLobalEventHandler ( RED__POUND___OnChange_14 ), false ) );
        FREECOLOUR__POUND__.OnAnalogChange.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper ( new Amib.Threading.Internal.SmartThreadSPLUSGLobalEventHandler ( RED__POUND___OnChange_14 ), false ) );
        // Only the Kelvin input gets its own handler. Its change resends the colour-temperature
        // command rather than the colour command.
        COLOURTEMPKELVIN__POUND__.OnAnalogChange.Add( new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper ( new Amib.Threading.Internal.SmartThreadSPLUSGLobalEventHandler ( COLOURTEMPKELVIN__POUND___OnChange_15 ), false ) );
        
        
        
        // Builds the attribute list of the empty NVRAM structure before it is handed to the base
        // class.
        _SplusNVRAM.PopulateCustomAttributeList( true );
        
        NVRAM = _SplusNVRAM;
        
    }
    
/// <summary>
/// Creates the group object. G_GROUP stays null until this runs, and FunctionMain and every handler
/// dereference it without checking.
/// </summary>
public override void LogosSimplSharpInitialize()
    {
        
        G_GROUP  = new Zenvatix.SimplSharp.Zencontrol.SPlus.SPlusGroup();
        
        
    }
    
/// <summary>
/// Passes the instance name, reference ID and string encoding to the base class. All signal setup
/// happens in the Initialize overrides instead.
/// </summary>
public UserModuleClass_DALVALIA ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
    
    
/// <summary>
/// Returns an int flag, 1 for null and 0 for any other object, which S+ code can test as a number.
/// </summary>
public int IsNull( object obj )
    {
        if (obj != null)
        {
            return 0;
        }
        else
        {
            return 1;
        }
    }
    
    
/// <summary>
/// Wraps CEvent so that S+ code gets int results: each bool from the base class becomes 1 for true
/// and 0 for false.
/// </summary>
public class __CEvent__ : Crestron.SimplSharp.CEvent
{
    public __CEvent__() {}
    public void Close() { base.Close(); }
    public int Reset() { return base.Reset() ? 1 : 0; }
    public int Set() { return base.Set() ? 1 : 0; }
    /// <summary>
    /// Waits up to timeOutInMs milliseconds and returns 1 if the event was signalled in that time,
    /// or 0 if not.
    /// </summary>
    public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
}

/// <summary>
/// Wraps CMutex in the same way. WaitForMutex maps the base class's bool result to 1 or 0, and
/// ReleaseMutex and Close pass straight through.
/// </summary>
public class __CMutex__ : Crestron.SimplSharp.CMutex
{
     public __CMutex__() {}
     public void Close() { base.Close(); }
     public void ReleaseMutex() { base.ReleaseMutex(); }
     public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
}

}
}
