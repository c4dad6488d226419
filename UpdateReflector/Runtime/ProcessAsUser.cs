using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace UpdateReflector.Runtime
{
    /// <summary>
    /// Starts a program in the session of the logged-on user from the timer service, which runs in
    /// a session of its own. Throws when that cannot be done (no user logged on, no rights, or no
    /// Windows: the Win32 libraries are missing).
    /// </summary>
    internal static class ProcessAsUser
    {
        private const uint MAXIMUM_ALLOWED = 0x02000000;
        private const uint CREATE_UNICODE_ENVIRONMENT = 0x00000400;
        private const uint NORMAL_PRIORITY_CLASS = 0x00000020;
        private const short SW_SHOW = 5;

        [DllImport("kernel32.dll")]
        private static extern uint WTSGetActiveConsoleSessionId();

        [DllImport("wtsapi32.dll", SetLastError = true)]
        private static extern bool WTSQueryUserToken(uint sessionId, out IntPtr phToken);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool DuplicateTokenEx(IntPtr hExistingToken, uint dwDesiredAccess, ref SECURITY_ATTRIBUTES lpTokenAttributes,
            SECURITY_IMPERSONATION_LEVEL impersonationLevel, TOKEN_TYPE tokenType, out IntPtr phNewToken);

        [DllImport("userenv.dll", SetLastError = true)]
        private static extern bool CreateEnvironmentBlock(out IntPtr lpEnvironment, IntPtr hToken, bool bInherit);

        [DllImport("userenv.dll", SetLastError = true)]
        private static extern bool DestroyEnvironmentBlock(IntPtr lpEnvironment);

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Ansi)]
        private static extern bool CreateProcessAsUser(IntPtr hToken, string lpApplicationName, string lpCommandLine,
            ref SECURITY_ATTRIBUTES lpProcessAttributes, ref SECURITY_ATTRIBUTES lpThreadAttributes, bool bInheritHandles,
            uint dwCreationFlags, IntPtr lpEnvironment, string lpCurrentDirectory, ref STARTUPINFO lpStartupInfo,
            out PROCESS_INFORMATION lpProcessInformation);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr hObject);

        internal static void Launch(string commandLine)
        {
            // WTSQueryUserToken needs the service's SYSTEM rights and fails when nobody is logged
            // on at the console. It throws before the try block, so the finally never closes a
            // token that was not obtained.
            if (!WTSQueryUserToken(WTSGetActiveConsoleSessionId(), out var userToken))
                throw new Win32Exception(Marshal.GetLastWin32Error());

            var environment = IntPtr.Zero;
            var primaryToken = IntPtr.Zero;
            try
            {
                var security = new SECURITY_ATTRIBUTES();
                security.nLength = (uint)Marshal.SizeOf(security);
                // Duplicated as a primary token, the kind CreateProcessAsUser takes.
                // MAXIMUM_ALLOWED asks for whatever access the caller is granted.
                if (!DuplicateTokenEx(userToken, MAXIMUM_ALLOWED, ref security, SECURITY_IMPERSONATION_LEVEL.SecurityIdentification, TOKEN_TYPE.TokenPrimary, out primaryToken))
                    throw new Win32Exception(Marshal.GetLastWin32Error());

                // With bInherit false, the block is built from the user's profile and not copied
                // from the service's own variables. The block is Unicode, so
                // CREATE_UNICODE_ENVIRONMENT must stay in the flags below.
                if (!CreateEnvironmentBlock(out environment, primaryToken, false))
                    throw new Win32Exception(Marshal.GetLastWin32Error());

                // winsta0\default is the interactive desktop. Without it the window would open
                // where the user cannot see it.
                var startupInfo = new STARTUPINFO { lpDesktop = @"winsta0\default", wShowWindow = SW_SHOW };
                // cb must hold the structure's size before the call.
                startupInfo.cb = (uint)Marshal.SizeOf(startupInfo);
                // With no application name, the program is the first token of commandLine, so a
                // path containing spaces must be quoted by the caller.
                if (!CreateProcessAsUser(primaryToken, null, commandLine, ref security, ref security, false,
                        NORMAL_PRIORITY_CLASS | CREATE_UNICODE_ENVIRONMENT, environment, null, ref startupInfo, out var processInfo))
                    throw new Win32Exception(Marshal.GetLastWin32Error());

                // The new process keeps running after its handles are closed. Launch does not wait
                // for it.
                CloseHandle(processInfo.hThread);
                CloseHandle(processInfo.hProcess);
            }
            finally
            {
                // Either handle may still be zero if an earlier step threw, so only the ones that
                // were obtained are freed.
                if (environment != IntPtr.Zero) DestroyEnvironmentBlock(environment);
                if (primaryToken != IntPtr.Zero) CloseHandle(primaryToken);
                CloseHandle(userToken);
            }
        }
    }
}
