using System;
using System.Runtime.InteropServices;

/// <summary>
/// The licence and activation calls of the native SOAP manager, which the rest of Module1 (native glue, out of the
/// build) reaches: they go to the licence server through its client library, with the server's URL kept as a
/// BSTR in the first field of the manager.
/// </summary>
internal partial class Module1
{
	// The BSTR functions of OLE automation, through the runtime's marshaller.
	internal unsafe static char* SysAllocString(char* p0) => (char*)Marshal.StringToBSTR(new string(p0));

	internal unsafe static void SysFreeString(char* p0) => Marshal.FreeBSTR((IntPtr)p0);

	/// <summary>
	/// Description:	 To Encode login name and password
	/// </summary>
	/// <param name="data">Account Data</param> 
	/// <returns>return String</returns>
	internal static string Encode(string data)
	{
	    sbyte ctemp;
	    int bitiInArray;
	    string strReturn = null;
	    int j;
	    string result;
	    uint uiLength;
	    uiLength = (uint)data.Length;
	    strReturn = "";

	    //Check the input value
	    if (uiLength == 0)
	    {
	        return strReturn;
	    }

	    ctemp = 65;  //A
	    for (j = 0; j < uiLength; j++)
	    {
	        for (bitiInArray = 0; bitiInArray < 4; bitiInArray++)
	        {
	            int i;

	            int sum = 0;
	            for (i = 0; i < 2; i++)
	            {
	                sum <<= 1;

	                if ((data[j] & (1 << ((i * 4) + bitiInArray))) != 0)
	                    sum |= 1;
	            }

	            if ((bitiInArray) % 2 != 0)
	            {
	                ctemp += (sbyte)(sum << 2); // The sum convert to 3rd and 4th bit(l is 1st bit) 
	                if (ctemp > 90)
	                    ctemp -= 32;
	            }
	            else
	            {
	                ctemp -= (sbyte)(sum << 2);
	                if (ctemp < 58)
	                    ctemp += 32;
	            }
	            strReturn = strReturn + Convert.ToString(Convert.ToChar(ctemp));
	        }
	    }

	    result = strReturn;
	    return result;
	}

	internal unsafe static ISoapManager* InitializeSoapManager(ISoapManager* e)
	{
	    *(long*)e = 0L;
	    return e;
	}

	internal unsafe static void ReleaseSoapManager(ISoapManager* e)
	{
	    if (*(long*)e != 0L)
	    {
	        SysFreeString((char*)(*(long*)e));
	    }
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SetServiceUrl(ISoapManager* e, char* url)
	{
	    if (*(long*)e != 0L)
	    {
	        SysFreeString((char*)(*(long*)e));
	    }
	    *(long*)e = (long)SysAllocString(url);
	    return true;
	}

	internal unsafe static void ConfirmFulfillment(ISoapManager* e, char* fulfillID, [MarshalAs(UnmanagedType.U1)] bool succeed, ISoapManager.eAction action)
	{
	    SoapMan.SoapHandler temp = null;
	    Exception serializationEx = null;
	    temp = new SoapMan.SoapHandler();
	    if (*(long*)e != 0L)
	    {
	        temp.SetServiceUrl(new string((char*)(*(long*)e)));
	    }
	    try
	    {
	        temp.Confirm(new string(fulfillID), succeed, (ActivationServer.eActionType)action);
	    }
	    catch (Exception ex)
	    {
	        serializationEx = ex;
	    }
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SendEchoRequest(ISoapManager* e)
	{
	    SoapMan.SoapHandler temp = null;
	    Exception localException = null;
	    temp = new SoapMan.SoapHandler();
	    if (*(long*)e != 0L)
	    {
	        temp.SetServiceUrl(new string((char*)(*(long*)e)));
	    }
	    try
	    {
	        return temp.SendEcho();
	    }
	    catch (Exception ex1)
	    {
	        localException = ex1;
	        return false;
	    }
	}

	internal unsafe static ISoapManager.eServerErrorCode VerifyLicenseCredentials(ISoapManager* e, char* bszLoginName, char* bszPassword)
	{
	    TORTETRACloudProtection.ErrorCodeValue ecode;
	    SoapMan.SoapHandler temp = null;
	    ecode = null;
	    Exception localException = null;
	    temp = new SoapMan.SoapHandler();
	    if (*(long*)e != 0L)
	    {
	        temp.SetServiceUrl(new string((char*)(*(long*)e)));
	    }
	    ecode = null;
	    try
	    {
		    string data;
		    string account;

		    data = Encode(new string(bszPassword));
		    account = Encode(new string(bszLoginName));

		    ecode = temp.VerifyCredentials(account, data);
	    }
	    catch (Exception ex1)
	    {
	        localException = ex1;
	        return ISoapManager.eServerErrorCode.eCommunicationError;
	    }
	    return ConvertErrorCode((Enum)ecode.ErrorCode);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CleanUpLicense(ISoapManager* e, char* bszHostID)
	{
	    SoapMan.SoapHandler temp = null;
	    Exception localException = null;
	    temp = new SoapMan.SoapHandler();
	    if (*(long*)e != 0L)
	    {
	        temp.SetServiceUrl(new string((char*)(*(long*)e)));
	    }
	    bool result = false;
	    try
	    {
	        result = temp.CleanUpLicense(Encode(new string(bszHostID)));
	    }
	    catch (Exception ex1)
	    {
	        localException = ex1;
	        return false;
	    }
	    return result;
	}

	/// <summary>
	/// The licence server's answer as the manager's error code; a code the manager does not know is a
	/// communication error.
	/// </summary>
	internal static ISoapManager.eServerErrorCode ConvertErrorCode(Enum errorCode)
	{
	    int code = Convert.ToInt32(errorCode);
	    return Enum.IsDefined(typeof(ISoapManager.eServerErrorCode), code) ? (ISoapManager.eServerErrorCode)code : ISoapManager.eServerErrorCode.eCommunicationError;
	}
}

/// <summary>
/// The native SOAP manager: its first field is the service URL (a BSTR, 0 when none is set).
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ISoapManager
{
	internal enum eServerErrorCode
	{
		eOk = 0,
		eLicenseRefused = 1,
		eCommunicationError = 2
	}

	/// <summary>
	/// What a confirmed fulfilment did, as the activation server names it.
	/// </summary>
	internal enum eAction
	{
		eActivate = 0,
		eDeactivate = 1
	}
}
