/*
 * Declares structs and enums laid out like the Win32 process-creation and access-token types, for
 * use in platform invoke calls.
 */
using System;
using System.Runtime.InteropServices;

namespace UpdateReflector.Runtime
{
   #region Structs

   internal struct PROCESS_INFORMATION
   {
      public IntPtr hProcess;
      public IntPtr hThread;
      public uint dwProcessId;
      public uint dwThreadId;
   }

   /// <summary>
   /// nLength holds the size of this struct in bytes.
   /// </summary>
   internal struct SECURITY_ATTRIBUTES
   {
      public uint nLength;
      public IntPtr lpSecurityDescriptor;
      public bool bInheritHandle;
   }


   /// <summary>
   /// Sequential layout with ANSI strings, so the three string fields marshal as LPStr pointers; cb
   /// must hold the marshaled size of the struct before a call.
   /// </summary>
   [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
   public struct STARTUPINFO
   {
      public uint cb;
      [MarshalAs(UnmanagedType.LPStr)] public string lpReserved;
      [MarshalAs(UnmanagedType.LPStr)] public string lpDesktop;
      [MarshalAs(UnmanagedType.LPStr)] public string lpTitle;
      public uint dwX;
      public uint dwY;
      public uint dwXSize;
      public uint dwYSize;
      public uint dwXCountChars;
      public uint dwYCountChars;
      public uint dwFillAttribute;
      public uint dwFlags;
      public short wShowWindow;
      public short cbReserved2;
      public IntPtr lpReserved2;
      public IntPtr hStdInput;
      public IntPtr hStdOutput;
      public IntPtr hStdError;
   }

   #endregion

   #region Enums

   /// <summary>
   /// Values run from 0 to 3 in declaration order, matching the Win32 impersonation levels.
   /// </summary>
   internal enum SECURITY_IMPERSONATION_LEVEL
   {
      SecurityAnonymous,
      SecurityIdentification,
      SecurityImpersonation,
      SecurityDelegation
   }

   internal enum TOKEN_TYPE
   {
      /// <summary>
      /// Starting at 1 makes TokenImpersonation equal 2, as in the Win32 TOKEN_TYPE values.
      /// </summary>
      TokenPrimary = 1,
      TokenImpersonation
   }

   #endregion
}
