/*
 * Connects a Crestron SIMPL+ module's signals to an SPlusController instance held in G_CONTROLLER.
 * Digital pushes, a digital release and analog changes call methods on the controller, and two
 * callbacks from the controller set the module's outputs. LogosSplusInitialize builds and
 * registers the signals and their handlers, and LogosSimplSharpInitialize creates the controller.
 * FunctionMain waits for initialization, attaches the callbacks and then calls Initialise with the
 * module parameters. EVENTSENABLEDCONFIRMED is cleared when events are requested and set again
 * only when the controller reports back through ONEVENTMSGSENABLED.
 */
namespace UserModule_ZENCONTROL_CONTROLLER__ZENVATIX__V1_00
{
	using System;
	using Crestron.Logos.SplusObjects;
	using Crestron.SimplSharp;
    using Zenvatix.SimplSharp.Zencontrol;
    using Zenvatix.SimplSharp.Zencontrol.SPlus;

	public class UserModuleClass_ZENCONTROL_CONTROLLER__ZENVATIX__V1_00 : SplusObject
	{
		static CCriticalSection g_criticalSection = new CCriticalSection();
		
		
		
		

/// <summary>
/// Wraps CEvent so that Reset, Set and Wait return 1 or 0 instead of a bool.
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
/// Wraps CMutex so that WaitForMutex returns 1 or 0 instead of a bool.
/// </summary>
public class __CMutex__ : CMutex
{
    public __CMutex__() {}
	public void Close() { base.Close(); }
	public void ReleaseMutex() { base.ReleaseMutex(); }
	public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
}
/// <summary>
/// Returns 1 when obj is null and 0 otherwise.
/// </summary>
public int IsNull( object obj ){ return (obj == null) ? 1 : 0; }

		Crestron.Logos.SplusObjects.DigitalInput DEBUG;
		Crestron.Logos.SplusObjects.DigitalInput ENABLEEVENTS;
		Crestron.Logos.SplusObjects.DigitalInput GETPROFILENUMS;
		Crestron.Logos.SplusObjects.AnalogInput SETPROFILENUM__POUND__;
		Crestron.Logos.SplusObjects.DigitalOutput EVENTSENABLEDCONFIRMED;
		Crestron.Logos.SplusObjects.StringOutput PROFILENUMS__DOLLAR__;
		UShortParameter PARENTID;
		StringParameter CONTROLLERMACADDRESS;
		StringParameter CONTROLLERIPADDRESS;
		UShortParameter CONTROLLERPORT;
		/// <summary>
		/// Created in LogosSimplSharpInitialize; every input handler and FunctionMain call through
		/// it, so it must exist before any of them runs.
		/// </summary>
		Zenvatix.SimplSharp.Zencontrol.SPlus.SPlusController G_CONTROLLER;
		SplusNVRAM _SplusNVRAM = null;

		/// <summary>
		/// Indexes under which each signal is registered. Digital, analog and string signals each
		/// count from 0 within their own kind, and parameters start at 10.
		/// </summary>
		const uint DEBUG__DigitalInput__ = 0;
		const uint ENABLEEVENTS__DigitalInput__ = 1;
		const uint GETPROFILENUMS__DigitalInput__ = 2;
		const uint SETPROFILENUM__POUND____AnalogSerialInput__ = 0;
		const uint EVENTSENABLEDCONFIRMED__DigitalOutput__ = 0;
		const uint PROFILENUMS__DOLLAR____AnalogSerialOutput__ = 0;
		const uint PARENTID__Parameter__ = 10;
		const uint CONTROLLERMACADDRESS__Parameter__ = 11;
		const uint CONTROLLERIPADDRESS__Parameter__ = 12;
		const uint CONTROLLERPORT__Parameter__ = 13;

		/// <summary>
		/// Push sends Debug(1) and the matching release sends Debug(0), so after startup the
		/// controller's debug state follows the DEBUG level.
		/// </summary>
		private object DEBUG_OnPush_0(object __EventInfo__)
		{
		    SignalEventArgs __eI__ = (SignalEventArgs)__EventInfo__;
		    try
		    {
		        // Sets up the execution context for this event. Exceptions go to
		        // ObjectCatchHandler, and ObjectFinallyHandler always runs with the same event
		        // args.
		        SplusExecutionContext __context__ = SplusThreadStartCode(__eI__);
		        
				__context__.SourceCodeLine = 107;
				G_CONTROLLER . Debug ( (ushort)( 1 ) ) ; 
		
			
		    }
		    catch(Exception e) { ObjectCatchHandler(e); }
		    finally { ObjectFinallyHandler( __eI__ ); }
		    return this;
		    
		}
		
	private object DEBUG_OnRelease_1(object __EventInfo__)
	{
	    SignalEventArgs __eI__ = (SignalEventArgs)__EventInfo__;
	    try
	    {
	        SplusExecutionContext __context__ = SplusThreadStartCode(__eI__);
	        
			__context__.SourceCodeLine = 112;
			G_CONTROLLER . Debug ( (ushort)( 0 ) ) ; 
	
		
	    }
	    catch(Exception e) { ObjectCatchHandler(e); }
	    finally { ObjectFinallyHandler( __eI__ ); }
	    return this;
	    
	}
	
private object ENABLEEVENTS_OnPush_2(object __EventInfo__)
{
    SignalEventArgs __eI__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__eI__);
        
		__context__.SourceCodeLine = 117;
		// Clears the confirmation before asking for events, so a repeated push still produces a
		// fresh 0 to 1 edge once the controller answers.
		EVENTSENABLEDCONFIRMED  .Value = (ushort) ( 0 ) ; 
		__context__.SourceCodeLine = 118;
		G_CONTROLLER . EnableEventMsgs ( ) ; 
	
	
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __eI__ ); }
    return this;
    
}

private object GETPROFILENUMS_OnPush_3(object __EventInfo__)
{
    SignalEventArgs __eI__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__eI__);
        
		__context__.SourceCodeLine = 123;
		G_CONTROLLER . GetProfileNums ( ) ; 
	
	
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __eI__ ); }
    return this;
    
}

/// <summary>
/// Fires on each analog change and passes the value straight through as a profile number in the
/// range 0 to 65535.
/// </summary>
private object SETPROFILENUM__POUND___OnChange_4(object __EventInfo__)
{
    SignalEventArgs __eI__ = (SignalEventArgs)__EventInfo__;
    try
    {
        SplusExecutionContext __context__ = SplusThreadStartCode(__eI__);
        
		__context__.SourceCodeLine = 128;
		G_CONTROLLER . ChangeProfile ( (ushort)( SETPROFILENUM__POUND__  .UshortValue ) ) ; 
	
	
    }
    catch(Exception e) { ObjectCatchHandler(e); }
    finally { ObjectFinallyHandler( __eI__ ); }
    return this;
    
}

/// <summary>
/// Called by the controller through its EventMsgsEnabled delegate rather than from a signal event,
/// so it uses the delegate form of thread start. It has no catch, so an exception here reaches the
/// controller's call.
/// </summary>
public void ONEVENTMSGSENABLED (  ) 
    { 
	try
	{
		SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
		__context__.SourceCodeLine = 133;
		EVENTSENABLEDCONFIRMED  .Value = (ushort) ( 1 ) ; 
		
		
	}
	finally { ObjectFinallyHandler(); }
    
}
/// <summary>
/// Converts the SimplSharpString from the controller and writes it to PROFILENUMS__DOLLAR__.
/// </summary>
public void ONPROFILENUMSRECEIVED (  Crestron.SimplSharp.SimplSharpString VALUE )
    { 
	try
	{
		SplusExecutionContext __context__ = SplusSimplSharpDelegateThreadStartCode();
		__context__.SourceCodeLine = 138;
		PROFILENUMS__DOLLAR__  .UpdateValue ( ( VALUE ) .ToString() ) ; 
		
		
	}
	finally { ObjectFinallyHandler(); }
    
}

public override object FunctionMain (  object __obj__ ) 
    { 
    try
    {
        
        SplusExecutionContext __context__ = SplusFunctionMainStartCode();
		__context__.SourceCodeLine = 147;
		// Parameters and the DEBUG level are read below, so they must be ready before Initialise
		// receives them.
		WaitForInitializationComplete ( ) ; 
		__context__.SourceCodeLine = 148;
		// The callbacks are assigned before Initialise, so any callback the controller raises
		// after initialisation starts finds a handler.
		G_CONTROLLER . EventMsgsEnabled = new EmptyDelegate( ONEVENTMSGSENABLED ) ; 
		__context__.SourceCodeLine = 149;
		G_CONTROLLER . ProfileNumsReceived = new SSharpStringDelegate( ONPROFILENUMSRECEIVED ) ; 
		__context__.SourceCodeLine = 150;
		// Passes the parent ID, MAC address, IP address and port, plus the current DEBUG level (0
		// or 1). Debug is therefore set correctly even if DEBUG was already high before startup,
		// when no push event would fire.
		G_CONTROLLER . Initialise ( (ushort) ( PARENTID  .Value ) , CONTROLLERMACADDRESS .ToSimplSharpString() , CONTROLLERIPADDRESS .ToSimplSharpString() , (ushort) ( CONTROLLERPORT  .Value ) , (ushort) ( DEBUG  .Value ) ) ; 
		
		
	}
	catch(Exception e) { ObjectCatchHandler(e); }
	finally { ObjectFinallyHandler(); }
	return __obj__;
    }
    
/// <summary>
/// Creates each input, output and parameter with its index constant and adds it to the matching
/// list by that index. It then attaches the handlers, so that each input event calls one method
/// above.
/// </summary>
public override void LogosSplusInitialize()
{
	SocketInfo __socketinfo__ = new SocketInfo( 1, this );
	InitialParametersClass.ResolveHostName = __socketinfo__.ResolveHostName;
	_SplusNVRAM = new SplusNVRAM( this );
	
	DEBUG = new Crestron.Logos.SplusObjects.DigitalInput( DEBUG__DigitalInput__, this );
	m_DigitalInputList.Add( DEBUG__DigitalInput__, DEBUG );
	
	ENABLEEVENTS = new Crestron.Logos.SplusObjects.DigitalInput( ENABLEEVENTS__DigitalInput__, this );
	m_DigitalInputList.Add( ENABLEEVENTS__DigitalInput__, ENABLEEVENTS );
	
	GETPROFILENUMS = new Crestron.Logos.SplusObjects.DigitalInput( GETPROFILENUMS__DigitalInput__, this );
	m_DigitalInputList.Add( GETPROFILENUMS__DigitalInput__, GETPROFILENUMS );
	
	EVENTSENABLEDCONFIRMED = new Crestron.Logos.SplusObjects.DigitalOutput( EVENTSENABLEDCONFIRMED__DigitalOutput__, this );
	m_DigitalOutputList.Add( EVENTSENABLEDCONFIRMED__DigitalOutput__, EVENTSENABLEDCONFIRMED );
	
	SETPROFILENUM__POUND__ = new Crestron.Logos.SplusObjects.AnalogInput( SETPROFILENUM__POUND____AnalogSerialInput__, this );
	m_AnalogInputList.Add( SETPROFILENUM__POUND____AnalogSerialInput__, SETPROFILENUM__POUND__ );
	
	PROFILENUMS__DOLLAR__ = new Crestron.Logos.SplusObjects.StringOutput( PROFILENUMS__DOLLAR____AnalogSerialOutput__, this );
	m_StringOutputList.Add( PROFILENUMS__DOLLAR____AnalogSerialOutput__, PROFILENUMS__DOLLAR__ );
	
	PARENTID = new Crestron.Logos.SplusObjects.UShortParameter( PARENTID__Parameter__, this );
	m_ParameterList.Add( PARENTID__Parameter__, PARENTID );
	
	CONTROLLERPORT = new Crestron.Logos.SplusObjects.UShortParameter( CONTROLLERPORT__Parameter__, this );
	m_ParameterList.Add( CONTROLLERPORT__Parameter__, CONTROLLERPORT );
	
	CONTROLLERMACADDRESS = new Crestron.Logos.SplusObjects.StringParameter( CONTROLLERMACADDRESS__Parameter__, this );
	m_ParameterList.Add( CONTROLLERMACADDRESS__Parameter__, CONTROLLERMACADDRESS );
	
	CONTROLLERIPADDRESS = new Crestron.Logos.SplusObjects.StringParameter( CONTROLLERIPADDRESS__Parameter__, this );
	m_ParameterList.Add( CONTROLLERIPADDRESS__Parameter__, CONTROLLERIPADDRESS );
	
	
	DEBUG.OnDigitalPush.Add( new InputChangeHandlerWrapper( DEBUG_OnPush_0, false ) );
	DEBUG.OnDigitalRelease.Add( new InputChangeHandlerWrapper( DEBUG_OnRelease_1, false ) );
	ENABLEEVENTS.OnDigitalPush.Add( new InputChangeHandlerWrapper( ENABLEEVENTS_OnPush_2, false ) );
	GETPROFILENUMS.OnDigitalPush.Add( new InputChangeHandlerWrapper( GETPROFILENUMS_OnPush_3, false ) );
	SETPROFILENUM__POUND__.OnAnalogChange.Add( new InputChangeHandlerWrapper( SETPROFILENUM__POUND___OnChange_4, false ) );
	
	// The NVRAM structure has no members. It is populated and attached, but it holds nothing.
	_SplusNVRAM.PopulateCustomAttributeList( true );
	
	NVRAM = _SplusNVRAM;
	
}

/// <summary>
/// Creates the controller that the callbacks and Initialise in FunctionMain are wired to.
/// </summary>
public override void LogosSimplSharpInitialize()
{
	G_CONTROLLER = new Zenvatix.SimplSharp.Zencontrol.SPlus.SPlusController();
	
}

/// <summary>
/// Passes the instance name, reference ID and string encoding to SplusObject.
/// </summary>
public UserModuleClass_ZENCONTROL_CONTROLLER__ZENVATIX__V1_00 ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}

/// <summary>
/// Empty non-volatile storage structure that LogosSplusInitialize assigns to NVRAM.
/// </summary>
[SplusStructAttribute(-1, true, false)]
public class SplusNVRAM : SplusStructureBase
{

	public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
	
};
						
}

}
