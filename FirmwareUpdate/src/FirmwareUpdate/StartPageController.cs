/*
 * Controls the wizard's start page: it builds the WzdPanelPageStart panel, fills its labels and
 * proxy option with text from the literal localizer, and answers the wizard's pre-processing,
 * post-processing, restore and event calls. Each of these methods has the same shape. An
 * EllerenException labelled with logName plus a StringTable suffix is logged at start and end,
 * work runs in a try, and failures are shown in a dialog while the method returns false. The panel
 * stored in the inherited field __n63c094373a4b57e1d7c51a7a by __n354f1a6f3a95332079c1475b is
 * later read by z, so creation must run first. propNextPanelPageNo is set by restore (1) and by
 * the proxy click (2), and read by post-processing to decide whether the network check applies.
 */
using System;
using TelriVik.Firmware;
using SolmeBex;
using RenteLio.EllerenExcept;
using WzdPanelPageStart = TelriVik.Firmware.WzdPanelPageStart;

namespace FirmwareUpdate{
/// <summary>
/// The constructor assigns inherited AbWzdCtrl fields fixed values, and the nested Helper does the
/// real work of most overrides by casting the controller back from object.
/// </summary>
internal class StartPageController:AbWzdCtrl{
/// <summary>
/// This is the log label prefix, set once in the constructor. Helper reads it through a cast to
/// StartPageController, so Helper's Run methods only accept instances of this class; any other
/// object throws InvalidCastException before their try blocks start.
/// </summary>
private string logName;
/// <summary>
/// The inherited fields get literal values here; RunPreProcessing later resets
/// __n3fa3454d96333fde8d620741 to the same 1.
/// </summary>
public StartPageController(){logName =(string)StringTable.DecodeText1232();
this.__n3fa3454d96333fde8d620741=1;
this.__nc5383d74e734367e19be43f8=0;
this.__n616640bdbdbc96da3e7e3c80=false;
this.__n3d3349087c730588af439d31=false;
this.__n533d2978eadb09ee0026ac71=true;
this.__n401df8852b47f7aaf76f2d73=false;
this.__ndbc95e79fb9bd86347b16794=true;
this.__nb5da8e88f67daa8c2746bbdd=true;
this.__ndfd7d29c05086126e73ea61d=false;
this.__n9649ab416e87a58af2d1df7b=true;
// These three strings are fetched from the literal localizer once, when the controller is built,
// and stored as plain strings. Text shown from them keeps the language that was active at
// construction unless something reassigns the fields.
this.__n3804750dd9dabb8f909b2f7a=((RenteLio.Localize.AbStrLocalizer)RenteLio.Localize.PropLocalize.propLiteral).getString((string)StringTable.DecodeText017());
this.__nbb0cd9a692cca395308cff9a=((RenteLio.Localize.AbStrLocalizer)RenteLio.Localize.PropLocalize.propLiteral).getString((string)StringTable.DecodeText018());
this.__nbd8140fadb68551617b361fe=((RenteLio.Localize.AbStrLocalizer)RenteLio.Localize.PropLocalize.propLiteral).getString((string)StringTable.DecodeText019());
this.__nbfe45deaec55893893ba27fa=true;
}//StartPageController
/// <summary>
/// This creates the panel and links it back to this controller. It returns true only if every step
/// in the try completes; otherwise it shows a dialog and returns false.
/// </summary>
protected override bool __n354f1a6f3a95332079c1475b(){bool functionResults =false;
WzdPanelPageStart localWzdPanelPageStart =null;
// This exception is built before the try so both catch blocks and the finally can use it. In this
// method it only carries the log label and is never thrown.
EllerenException localEllerenException=new EllerenException(Helper.JoinTextCreate(logName,(string)StringTable.DecodeText015()));
try
{
Helper.WriteLogCreate(localEllerenException,1,(string)StringTable.DecodeText005());
// The new panel goes into the inherited field first, because GetStartPageForLocalize and
// GetStartPageForCreate read it from there.
this.__n63c094373a4b57e1d7c51a7a=new WzdPanelPageStart();
localWzdPanelPageStart=(WzdPanelPageStart)this.__n63c094373a4b57e1d7c51a7a;
localWzdPanelPageStart.setWzdCtrlInstance(this);
functionResults=true;
}//try
catch(EllerenException localEllerenException1){
Helper.ShowExitDialog(localEllerenException1);
}//catch EllerenException
catch(Exception localException){
Helper.SetExceptionParameterCreate(localEllerenException,Helper.GetExceptionMessage(localException));
Helper.ShowErrorDialog(localEllerenException);
}//catch Exception
finally{Helper.WriteLogCreateEnd(localEllerenException,1,(string)StringTable.DecodeText006());}
return functionResults;}//method:  bool __n354f1a6f3a95332079c1475b
/// <summary>
/// This sets the text of the panel's eleven message labels and its proxy option from the literal
/// localizer. It reads the panel from the inherited field. If that field is null because creation
/// has not run, the first localize call throws NullReferenceException, the generic catch shows the
/// error dialog, and the method returns false.
/// </summary>
protected override bool z(){bool functionResults =false;
WzdPanelPageStart localWzdPanelPageStart =null;
EllerenException localEllerenException=new EllerenException(Helper.JoinTextLocalize(logName,(string)StringTable.DecodeText009()));
try
{
Helper.WriteLogLocalize(localEllerenException,1,(string)StringTable.DecodeText005());
localWzdPanelPageStart=(WzdPanelPageStart)Helper.GetStartPageForLocalize(this);
// The labels are set one at a time in this order. If a lookup or setter throws partway, the labels
// before it keep their new text and the ones after it are left unchanged.
localWzdPanelPageStart.localizeLbPageMsg1(Helper.LocalizeLblPageMsg1(Helper.GetLiteralLocalizer1(),(string)StringTable.DecodeText1202()));
localWzdPanelPageStart.localizeLbPageMsg2(Helper.LocalizeLblPageMsg2(Helper.GetLiteralLocalizer2(),(string)StringTable.DecodeText1212()));
localWzdPanelPageStart.localizeLbPageMsg3(Helper.LocalizeLblPageMsg3(Helper.GetLiteralLocalizer3(),(string)StringTable.DecodeText1222()));
localWzdPanelPageStart.localizeLbPageMsg4(Helper.LocalizeLblPageMsg4(Helper.GetLiteralLocalizer4(),(string)StringTable.StringAt546Length32()));
localWzdPanelPageStart.localizeLbPageMsg5(Helper.LocalizeLblPageMsg5(Helper.GetLiteralLocalizer5(),(string)StringTable.StringAt16946Length32()));
localWzdPanelPageStart.localizeLbPageMsg6(Helper.LocalizeLblPageMsg6(Helper.GetLiteralLocalizer6(),(string)StringTable.StringAt3654Length32()));
localWzdPanelPageStart.localizeLbPageMsg7(Helper.LocalizeLblPageMsg7(Helper.GetLiteralLocalizer7(),(string)StringTable.StringAt3010Length32()));
localWzdPanelPageStart.localizeLbPageMsg8(Helper.LocalizeLblPageMsg8(Helper.GetLiteralLocalizer8(),(string)StringTable.DecodeText252()));
localWzdPanelPageStart.localizeLbPageMsg9(Helper.LocalizeLblPageMsg9(Helper.GetLiteralLocalizer9(),(string)StringTable.StringAt2388Length32()));
localWzdPanelPageStart.localizeLbPageMsg10(Helper.LocalizeLblPageMsg10(Helper.GetLiteralLocalizer10(),(string)StringTable.StringAt18572Length32()));
localWzdPanelPageStart.localizeLbPageMsg11(Helper.LocalizeLblPageMsg11(Helper.GetLiteralLocalizer11(),(string)StringTable.StringAt980Length34()));
// The proxy option text comes through the twelfth getter, which returns the same propLiteral
// object as the other eleven.
localWzdPanelPageStart.localizeLbOptProxy(Helper.LocalizeLblOptProxy(Helper.GetLiteralLocalizer12(),(string)StringTable.StringAt264Length16()));
functionResults=true;
}//try
catch(EllerenException localEllerenException1){
Helper.ShowExitDialogLocalize(localEllerenException1);
}//catch EllerenException
catch(Exception localException){
Helper.SetExceptionParameterLocalize(localEllerenException,Helper.GetExceptionMessageLocalize(localException));
Helper.ShowErrorDialogLocalize(localEllerenException);
}//catch Exception
finally{Helper.WriteLogLocalizeEnd(localEllerenException,1,(string)StringTable.DecodeText006());}
return functionResults;}//method:  bool z
/// <summary>
/// The four public overrides pass this as object to Helper, which casts it back. Their results are
/// exactly the Run methods' results.
/// </summary>
public override bool preProcessing(){return Helper.RunPreProcessing(this);
}//method: preProcessing
public override bool postProcessing(){return Helper.RunPostProcessing(this);
}//method: postProcessing
public override bool RestorationPanelPage(){return Helper.RunRestorationPanelPage(this);
}//method: RestorationPanelPage
/// <summary>
/// eventID and sender come straight from the caller. Only the proxy-option event ID changes
/// anything, in RunGenerateEvent.
/// </summary>
public override void GenerateEvent(int eventID,object sender,EventArgs e){Helper.RunGenerateEvent(this,eventID,sender,e);
}//method: GenerateEvent
/// <summary>
/// Helper holds one-line static wrappers, with a separate but identical copy for each phase
/// (Create, Localize, PreProcess, PostProcess, Restore, Event). Changing the behaviour of one phase
/// means editing that phase's copy only.
/// </summary>
internal class Helper{
public Helper(){}//Helper
/// <summary>
/// This is plain string concatenation, so a null prefix or suffix is joined as an empty string
/// rather than throwing.
/// </summary>
internal static string JoinTextCreate(string prefix,string suffix){return prefix+suffix;
}//method: string JoinTextCreate
/// <summary>
/// Every call in this class passes level 1 to NtLogOut.
/// </summary>
internal static void WriteLogCreate(object exception,int level,string message){((RenteLio.EllerenExcept.EllerenException)exception).NtLogOut(level,message);
}//method: void WriteLogCreate
/// <summary>
/// This reads the same inherited field as GetStartPageForLocalize.
/// </summary>
internal static object GetStartPageForCreate(object controller){return((SolmeBex.AbWzdCtrl)controller).__n63c094373a4b57e1d7c51a7a;
}//method: object GetStartPageForCreate
/// <summary>
/// The DialogResult returned here is ignored by every caller shown, so the user's choice in the
/// dialog does not change the method's result.
/// </summary>
internal static System.Windows.Forms.DialogResult ShowExitDialog(object exception){return((RenteLio.EllerenExcept.EllerenException)exception).NtOutwithMode();
}//method: System.Windows.Forms.DialogResult ShowExitDialog
/// <summary>
/// The argument is cast to System.Exception, so passing anything else throws InvalidCastException.
/// </summary>
internal static string GetExceptionMessage(object exception){return((System.Exception)exception).Message;
}//method: string GetExceptionMessage
internal static void SetExceptionParameterCreate(object exception,string message){((RenteLio.EllerenExcept.EllerenException)exception).SetParameter(message);
}//method: void SetExceptionParameterCreate
internal static System.Windows.Forms.DialogResult ShowErrorDialog(object exception){return((RenteLio.EllerenExcept.EllerenException)exception).NtErrOutWithDialog();
}//method: System.Windows.Forms.DialogResult ShowErrorDialog
internal static void WriteLogCreateEnd(object exception,int level,string message){((RenteLio.EllerenExcept.EllerenException)exception).NtLogOut(level,message);
}//method: void WriteLogCreateEnd
internal static string JoinTextLocalize(string prefix,string suffix){return prefix+suffix;
}//method: string JoinTextLocalize
internal static void WriteLogLocalize(object exception,int level,string message){((RenteLio.EllerenExcept.EllerenException)exception).NtLogOut(level,message);
}//method: void WriteLogLocalize
internal static object GetStartPageForLocalize(object controller){return((SolmeBex.AbWzdCtrl)controller).__n63c094373a4b57e1d7c51a7a;
}//method: object GetStartPageForLocalize
internal static object GetLiteralLocalizer1(){return RenteLio.Localize.PropLocalize.propLiteral;
}//method: object GetLiteralLocalizer1
internal static string LocalizeLblPageMsg1(object localizer,string key){return((RenteLio.Localize.AbStrLocalizer)localizer).getString(key);
}//method: string LocalizeLblPageMsg1
internal static object GetLiteralLocalizer2(){return RenteLio.Localize.PropLocalize.propLiteral;
}//method: object GetLiteralLocalizer2
internal static string LocalizeLblPageMsg2(object localizer,string key){return((RenteLio.Localize.AbStrLocalizer)localizer).getString(key);
}//method: string LocalizeLblPageMsg2
internal static object GetLiteralLocalizer3(){return RenteLio.Localize.PropLocalize.propLiteral;
}//method: object GetLiteralLocalizer3
internal static string LocalizeLblPageMsg3(object localizer,string key){return((RenteLio.Localize.AbStrLocalizer)localizer).getString(key);
}//method: string LocalizeLblPageMsg3
internal static object GetLiteralLocalizer4(){return RenteLio.Localize.PropLocalize.propLiteral;
}//method: object GetLiteralLocalizer4
internal static string LocalizeLblPageMsg4(object localizer,string key){return((RenteLio.Localize.AbStrLocalizer)localizer).getString(key);
}//method: string LocalizeLblPageMsg4
internal static object GetLiteralLocalizer5(){return RenteLio.Localize.PropLocalize.propLiteral;
}//method: object GetLiteralLocalizer5
internal static string LocalizeLblPageMsg5(object localizer,string key){return((RenteLio.Localize.AbStrLocalizer)localizer).getString(key);
}//method: string LocalizeLblPageMsg5
internal static object GetLiteralLocalizer6(){return RenteLio.Localize.PropLocalize.propLiteral;
}//method: object GetLiteralLocalizer6
internal static string LocalizeLblPageMsg6(object localizer,string key){return((RenteLio.Localize.AbStrLocalizer)localizer).getString(key);
}//method: string LocalizeLblPageMsg6
internal static object GetLiteralLocalizer7(){return RenteLio.Localize.PropLocalize.propLiteral;
}//method: object GetLiteralLocalizer7
internal static string LocalizeLblPageMsg7(object localizer,string key){return((RenteLio.Localize.AbStrLocalizer)localizer).getString(key);
}//method: string LocalizeLblPageMsg7
internal static object GetLiteralLocalizer8(){return RenteLio.Localize.PropLocalize.propLiteral;
}//method: object GetLiteralLocalizer8
internal static string LocalizeLblPageMsg8(object localizer,string key){return((RenteLio.Localize.AbStrLocalizer)localizer).getString(key);
}//method: string LocalizeLblPageMsg8
internal static object GetLiteralLocalizer9(){return RenteLio.Localize.PropLocalize.propLiteral;
}//method: object GetLiteralLocalizer9
internal static string LocalizeLblPageMsg9(object localizer,string key){return((RenteLio.Localize.AbStrLocalizer)localizer).getString(key);
}//method: string LocalizeLblPageMsg9
internal static object GetLiteralLocalizer10(){return RenteLio.Localize.PropLocalize.propLiteral;
}//method: object GetLiteralLocalizer10
internal static string LocalizeLblPageMsg10(object localizer,string key){return((RenteLio.Localize.AbStrLocalizer)localizer).getString(key);
}//method: string LocalizeLblPageMsg10
internal static object GetLiteralLocalizer11(){return RenteLio.Localize.PropLocalize.propLiteral;
}//method: object GetLiteralLocalizer11
internal static string LocalizeLblPageMsg11(object localizer,string key){return((RenteLio.Localize.AbStrLocalizer)localizer).getString(key);
}//method: string LocalizeLblPageMsg11
internal static object GetLiteralLocalizer12(){return RenteLio.Localize.PropLocalize.propLiteral;
}//method: object GetLiteralLocalizer12
internal static string LocalizeLblOptProxy(object localizer,string key){return((RenteLio.Localize.AbStrLocalizer)localizer).getString(key);
}//method: string LocalizeLblOptProxy
internal static System.Windows.Forms.DialogResult ShowExitDialogLocalize(object exception){return((RenteLio.EllerenExcept.EllerenException)exception).NtOutwithMode();
}//method: System.Windows.Forms.DialogResult ShowExitDialogLocalize
internal static string GetExceptionMessageLocalize(object exception){return((System.Exception)exception).Message;
}//method: string GetExceptionMessageLocalize
internal static void SetExceptionParameterLocalize(object exception,string message){((RenteLio.EllerenExcept.EllerenException)exception).SetParameter(message);
}//method: void SetExceptionParameterLocalize
internal static System.Windows.Forms.DialogResult ShowErrorDialogLocalize(object exception){return((RenteLio.EllerenExcept.EllerenException)exception).NtErrOutWithDialog();
}//method: System.Windows.Forms.DialogResult ShowErrorDialogLocalize
internal static void WriteLogLocalizeEnd(object exception,int level,string message){((RenteLio.EllerenExcept.EllerenException)exception).NtLogOut(level,message);
}//method: void WriteLogLocalizeEnd
internal static string JoinTextPreProcess(string prefix,string suffix){return prefix+suffix;
}//method: string JoinTextPreProcess
internal static void WriteLogPreProcess(object exception,int level,string message){((RenteLio.EllerenExcept.EllerenException)exception).NtLogOut(level,message);
}//method: void WriteLogPreProcess
internal static System.Windows.Forms.DialogResult ShowExitDialogPreProcess(object exception){return((RenteLio.EllerenExcept.EllerenException)exception).NtOutwithMode();
}//method: System.Windows.Forms.DialogResult ShowExitDialogPreProcess
internal static string GetExceptionMessagePreProcess(object exception){return((System.Exception)exception).Message;
}//method: string GetExceptionMessagePreProcess
internal static void SetExceptionParameterPreProcess(object exception,string message){((RenteLio.EllerenExcept.EllerenException)exception).SetParameter(message);
}//method: void SetExceptionParameterPreProcess
internal static System.Windows.Forms.DialogResult ShowErrorDialogPreProcess(object exception){return((RenteLio.EllerenExcept.EllerenException)exception).NtErrOutWithDialog();
}//method: System.Windows.Forms.DialogResult ShowErrorDialogPreProcess
internal static void WriteLogPreProcessEnd(object exception,int level,string message){((RenteLio.EllerenExcept.EllerenException)exception).NtLogOut(level,message);
}//method: void WriteLogPreProcessEnd
internal static string JoinTextPostProcess(string prefix,string suffix){return prefix+suffix;
}//method: string JoinTextPostProcess
internal static void WriteLogPostProcess(object exception,int level,string message){((RenteLio.EllerenExcept.EllerenException)exception).NtLogOut(level,message);
}//method: void WriteLogPostProcess
/// <summary>
/// This is the page number that RunPostProcessing compares against 2.
/// </summary>
internal static int GetNextPanelPageNo(object controller){return((SolmeBex.AbWzdCtrl)controller).propNextPanelPageNo;
}//method: int GetNextPanelPageNo
/// <summary>
/// The result decides, in RunPostProcessing, whether leaving the page is blocked with a warning.
/// </summary>
internal static bool CheckNetworkAvailable(){return RenteLio.Network.WinNetworkCtrl.WinNetworkCtrl.IsNetworkAvailable();
}//method: bool CheckNetworkAvailable
internal static int GetWarnDialogOutMode(){return RenteLio.EllerenExcept.EllerenException.OUT_MODE_WARNDIALG;
}//method: int GetWarnDialogOutMode
/// <summary>
/// Warning text comes from the message localizer, not the literal localizer used for labels.
/// </summary>
internal static object GetMessageLocalizer(){return RenteLio.Localize.PropLocalize.propMessage;
}//method: object GetMessageLocalizer
internal static string LocalizeWarnNetwork(object localizer,string key){return((RenteLio.Localize.AbStrLocalizer)localizer).getString(key);
}//method: string LocalizeWarnNetwork
/// <summary>
/// This two-argument SetParameter form sets an output mode along with the message, unlike the
/// one-argument form used for generic errors.
/// </summary>
internal static void SetExitParameterMode(object exception,int mode,string message){((RenteLio.EllerenExcept.EllerenException)exception).SetParameter(mode,message);
}//method: void SetExitParameterMode
internal static System.Windows.Forms.DialogResult ShowExitDialogPostProcess(object exception){return((RenteLio.EllerenExcept.EllerenException)exception).NtOutwithMode();
}//method: System.Windows.Forms.DialogResult ShowExitDialogPostProcess
internal static string GetExceptionMessagePostProcess(object exception){return((System.Exception)exception).Message;
}//method: string GetExceptionMessagePostProcess
internal static void SetExceptionParameterPostProcess(object exception,string message){((RenteLio.EllerenExcept.EllerenException)exception).SetParameter(message);
}//method: void SetExceptionParameterPostProcess
internal static System.Windows.Forms.DialogResult ShowErrorDialogPostProcess(object exception){return((RenteLio.EllerenExcept.EllerenException)exception).NtErrOutWithDialog();
}//method: System.Windows.Forms.DialogResult ShowErrorDialogPostProcess
internal static void WriteLogPostProcessEnd(object exception,int level,string message){((RenteLio.EllerenExcept.EllerenException)exception).NtLogOut(level,message);
}//method: void WriteLogPostProcessEnd
internal static string JoinTextRestore(string prefix,string suffix){return prefix+suffix;
}//method: string JoinTextRestore
internal static void WriteLogRestore(object exception,int level,string message){((RenteLio.EllerenExcept.EllerenException)exception).NtLogOut(level,message);
}//method: void WriteLogRestore
/// <summary>
/// Restore uses this to put the next page back to 1, which also clears the 2 left by a proxy click.
/// </summary>
internal static void SetNextPanelPageNo(object controller,int pageNo){((SolmeBex.AbWzdCtrl)controller).propNextPanelPageNo=pageNo;
}//method: void SetNextPanelPageNo
internal static System.Windows.Forms.DialogResult ShowExitDialogRestore(object exception){return((RenteLio.EllerenExcept.EllerenException)exception).NtOutwithMode();
}//method: System.Windows.Forms.DialogResult ShowExitDialogRestore
internal static string GetExceptionMessageRestore(object exception){return((System.Exception)exception).Message;
}//method: string GetExceptionMessageRestore
internal static void SetExceptionParameterRestore(object exception,string message){((RenteLio.EllerenExcept.EllerenException)exception).SetParameter(message);
}//method: void SetExceptionParameterRestore
internal static System.Windows.Forms.DialogResult ShowErrorDialogRestore(object exception){return((RenteLio.EllerenExcept.EllerenException)exception).NtErrOutWithDialog();
}//method: System.Windows.Forms.DialogResult ShowErrorDialogRestore
internal static void WriteLogRestoreEnd(object exception,int level,string message){((RenteLio.EllerenExcept.EllerenException)exception).NtLogOut(level,message);
}//method: void WriteLogRestoreEnd
internal static string JoinTextEvent(string prefix,string suffix){return prefix+suffix;
}//method: string JoinTextEvent
internal static void WriteLogEvent(object exception,int level,string message){((RenteLio.EllerenExcept.EllerenException)exception).NtLogOut(level,message);
}//method: void WriteLogEvent
/// <summary>
/// This wrapper does the same as SetNextPanelPageNo but serves the event path.
/// </summary>
internal static void SetNextPanelPageNoEvent(object controller,int pageNo){((SolmeBex.AbWzdCtrl)controller).propNextPanelPageNo=pageNo;
}//method: void SetNextPanelPageNoEvent
/// <summary>
/// This reads the main form's interrupt object from a static property at each call.
/// </summary>
internal static object GetWzdMainFormInterrupt(){return SolmeBex.InstanceMainForm.WzdMainFormInterrupt;
}//method: object GetWzdMainFormInterrupt
/// <summary>
/// The call asks the wizard's main form to advance. It follows SetNextPanelPageNoEvent so that the
/// advance and the post-processing network check see page number 2.
/// </summary>
internal static void DoNextEvent(object interrupt){((SolmeBex.IfWzdMainFormInterrupt)interrupt).doNextEvent();
}//method: void DoNextEvent
internal static System.Windows.Forms.DialogResult ShowExitDialogEvent(object exception){return((RenteLio.EllerenExcept.EllerenException)exception).NtOutwithMode();
}//method: System.Windows.Forms.DialogResult ShowExitDialogEvent
internal static string GetExceptionMessageEvent(object exception){return((System.Exception)exception).Message;
}//method: string GetExceptionMessageEvent
internal static void SetExceptionParameterEvent(object exception,string message){((RenteLio.EllerenExcept.EllerenException)exception).SetParameter(message);
}//method: void SetExceptionParameterEvent
internal static System.Windows.Forms.DialogResult ShowErrorDialogEvent(object exception){return((RenteLio.EllerenExcept.EllerenException)exception).NtErrOutWithDialog();
}//method: System.Windows.Forms.DialogResult ShowErrorDialogEvent
internal static void WriteLogEventEnd(object exception,int level,string message){((RenteLio.EllerenExcept.EllerenException)exception).NtLogOut(level,message);
}//method: void WriteLogEventEnd
/// <summary>
/// This sets the next page number to 1, so a later RunPostProcessing applies the network check. It
/// returns false only if the logging or setter calls throw.
/// </summary>
internal static bool RunRestorationPanelPage(object controller){bool functionResults =false;
EllerenException localEllerenException=new EllerenException(JoinTextRestore(((StartPageController)controller).logName,(string)StringTable.StringAt21244Length44()));
try
{
WriteLogRestore(localEllerenException,1,(string)StringTable.DecodeText005());
// 1 is the value for which the network check in RunPostProcessing is not skipped. For example,
// restore, then Next with no network, brings up the warning.
SetNextPanelPageNo(((StartPageController)controller),1);
functionResults=true;
}//try
catch(EllerenException localEllerenException1){
ShowExitDialogRestore(localEllerenException1);
}//catch EllerenException
catch(Exception localException){
SetExceptionParameterRestore(localEllerenException,GetExceptionMessageRestore(localException));
ShowErrorDialogRestore(localEllerenException);
}//catch Exception
finally{WriteLogRestoreEnd(localEllerenException,1,(string)StringTable.DecodeText006());}
return functionResults;}//method:  bool RunRestorationPanelPage
/// <summary>
/// This decides whether the user may leave the start page. If the next page is 1 and no network is
/// available, the condition is true, the warning is thrown and caught, and the method returns
/// false. If the next page is 2, &amp;&amp; stops after its first operand, CheckNetworkAvailable is
/// not called, and the method returns true.
/// </summary>
internal static bool RunPostProcessing(object controller){bool functionResults =false;
EllerenException localEllerenException=new EllerenException(JoinTextPostProcess(((StartPageController)controller).logName,(string)StringTable.DecodeText004()));
try
{
WriteLogPostProcess(localEllerenException,1,(string)StringTable.DecodeText005());
// The network check is skipped when the next page number is 2, the value the proxy-option click
// sets, so a user heading to proxy settings is never blocked for lacking a network. On any other
// next page with no network, the warning is raised as a EllerenException and the method returns
// false.
if((GetNextPanelPageNo(((StartPageController)controller))!=2)&&(!CheckNetworkAvailable())){
// The mode comes from OUT_MODE_WARNDIALG and the text from the message localizer. Both are stored
// on the log exception before it is thrown.
SetExitParameterMode(localEllerenException,GetWarnDialogOutMode(),LocalizeWarnNetwork(GetMessageLocalizer(),(string)StringTable.DecodeText025()));
// This throws the method's own log exception after switching it to warning-dialog mode. The
// EllerenException catch below then shows it through NtOutwithMode, so the user sees a warning rather
// than the generic error dialog.
throw localEllerenException;
}//if
// This line is reached only when the next page is 2 or a network is available.
functionResults=true;
}//try
catch(EllerenException localEllerenException1){
ShowExitDialogPostProcess(localEllerenException1);
}//catch EllerenException
catch(Exception localException){
SetExceptionParameterPostProcess(localEllerenException,GetExceptionMessagePostProcess(localException));
ShowErrorDialogPostProcess(localEllerenException);
}//catch Exception
finally{WriteLogPostProcessEnd(localEllerenException,1,(string)StringTable.DecodeText006());}
return functionResults;}//method:  bool RunPostProcessing
/// <summary>
/// This resets the inherited field __n3fa3454d96333fde8d620741 to 1, the value the constructor also
/// gives it, each time pre-processing runs. It returns false only if logging or the assignment
/// throws.
/// </summary>
internal static bool RunPreProcessing(object controller){bool functionResults =false;
EllerenException localEllerenException=new EllerenException(JoinTextPreProcess(((StartPageController)controller).logName,(string)StringTable.DecodeText007()));
try
{
WriteLogPreProcess(localEllerenException,1,(string)StringTable.DecodeText005());
((StartPageController)controller).__n3fa3454d96333fde8d620741=1;
functionResults=true;
}//try
catch(EllerenException localEllerenException1){
ShowExitDialogPreProcess(localEllerenException1);
}//catch EllerenException
catch(Exception localException){
SetExceptionParameterPreProcess(localEllerenException,GetExceptionMessagePreProcess(localException));
ShowErrorDialogPreProcess(localEllerenException);
}//catch Exception
finally{WriteLogPreProcessEnd(localEllerenException,1,(string)StringTable.DecodeText006());}
return functionResults;}//method:  bool RunPreProcessing
/// <summary>
/// This handles panel events. It has no return value, so callers cannot tell whether a failure
/// occurred; failures appear only as dialogs and log lines. Event IDs other than
/// EVENTID_CLICK_OPT_PROXY only produce the start and end log lines.
/// </summary>
internal static void RunGenerateEvent(object controller,int eventID,object sender,object e){EllerenException localEllerenException=new EllerenException(JoinTextEvent(((StartPageController)controller).logName,(string)StringTable.DecodeText039()));
try
{
WriteLogEvent(localEllerenException,1,(string)StringTable.DecodeText005());
if(eventID==WzdPanelPageStart.EVENTID_CLICK_OPT_PROXY){
// Page 2 is set before the advance is requested, so post-processing skips the network check and
// the proxy settings stay reachable offline.
SetNextPanelPageNoEvent(controller,2);
DoNextEvent(GetWzdMainFormInterrupt());
}//if
}//try
catch(EllerenException localEllerenException1){
ShowExitDialogEvent(localEllerenException1);
}//catch EllerenException
catch(Exception localException){
SetExceptionParameterEvent(localEllerenException,GetExceptionMessageEvent(localException));
ShowErrorDialogEvent(localEllerenException);
}//catch Exception
finally{WriteLogEventEnd(localEllerenException,1,(string)StringTable.DecodeText006());}
}//method: void RunGenerateEvent
}//class
}//class
}//namespace
