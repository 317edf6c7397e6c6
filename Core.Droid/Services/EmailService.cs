/*
 * Hands an email to whatever mail app the user picks. SendEmail turns an IEmailMessage into a
 * mailto SENDTO intent, and the three-string overload wraps its arguments in an EmailMessage
 * first. StartNewActivity wraps the intent in a chooser and launches it from the application
 * context.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.Text;
using Core.Services;

namespace Core.Droid.Services
{
    public class EmailService : IEmailService
    {
        public EmailService()
        { }

        public bool CanSendEmail => true;

        public void SendEmail(IEmailMessage email)
        {
            if (email == null)
            {
                throw new ArgumentNullException(nameof(email));
            }

            if (CanSendEmail)
            {
                // Using ACTION_SENDTO with a bare mailto: URI limits handlers to email apps, while
                // the addresses travel as extras.
                var intent = new Intent(Intent.ActionSendto, Android.Net.Uri.Parse("mailto:"));
                // Each recipient list is added as an extra only when it is non-empty.
                if (email.Recipients.Count > 0)
                {
                    intent.PutExtra(Intent.ExtraEmail, email.Recipients.ToArray());
                }

                if (email.RecipientsCc.Count > 0)
                {
                    intent.PutExtra(Intent.ExtraCc, email.RecipientsCc.ToArray());
                }

                if (email.RecipientsBcc.Count > 0)
                {
                    intent.PutExtra(Intent.ExtraBcc, email.RecipientsBcc.ToArray());
                }

                intent.PutExtra(Intent.ExtraSubject, email.Subject);

                if (email.IsHtml)
                {
                    // HTML bodies are converted to styled text with Html.FromHtml, so the mail app
                    // receives formatted text rather than raw markup.
                    intent.PutExtra(Intent.ExtraText, Html.FromHtml(email.Message));
                }
                else
                {
                    intent.PutExtra(Intent.ExtraText, email.Message);
                }

                intent.StartNewActivity();
            }
        }

        public void SendEmail(string to, string subject, string message)
        {
            SendEmail(new EmailMessage(to, subject, message));
        }
    }

    internal static class MessagingExtensions
    {
        public static void StartNewActivity(this Intent intent)
        {
            if (intent == null)
            {
                throw new ArgumentNullException(nameof(intent));
            }

            // The chooser shows an "Open with" title, so the user is asked to pick an app each
            // time.
            var emailIntent = Intent.CreateChooser(intent, "Open with");
            // SetFlags replaces any existing flags with ClearTop, and AddFlags then adds NewTask
            // on top.
            emailIntent.SetFlags(ActivityFlags.ClearTop);
            // NewTask is needed because the activity is started from the application context and
            // not from an activity.
            emailIntent.AddFlags(ActivityFlags.NewTask);
            Application.Context.StartActivity(emailIntent);
        }
    }
}
