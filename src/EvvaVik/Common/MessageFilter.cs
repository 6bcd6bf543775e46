/*
 * Implements a Windows Forms message filter that claims every message before dispatch, and
 * declares static events for left-button press and release.
 */
using System;
using System.Windows.Forms;

namespace EvvaVik.Common
{
    public delegate void MouseLeftButtonDelegate();

    public delegate void MouseLeftButtonUpDelegate();

    partial class MessageFilter : IMessageFilter
    {
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public bool PreFilterMessage(ref Message m)
        {
         

            // Returning true marks the message as handled, so Windows Forms does not dispatch it
            // to its control.
            return true;
        }



        public static event MouseLeftButtonDelegate MouseLeftButtonEvent;

        public static event MouseLeftButtonUpDelegate MouseLeftButtonUpEvent;
    }
}
