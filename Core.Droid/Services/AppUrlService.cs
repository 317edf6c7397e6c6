/*
 * CanOpenUrl treats its argument as a package name and reports whether the package manager can
 * find it. OpenUrl starts a view intent for the parsed URI from the Forms context.
 */
using System;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Core.Services;
using Xamarin.Forms;

namespace Core.Droid.Services
{
	public class AppUrlService : IAppUrlService
	{
		public AppUrlService()
		{
		}

		public bool CanOpenUrl(String url)
		{
			var canOpen = true;

			var context = Android.App.Application.Context.ApplicationContext;
			var pm = context.PackageManager;
			// GetPackageInfo throws when no such package is installed, so any exception becomes
			// false.
			try
			{
				pm.GetPackageInfo(url, PackageInfoFlags.Activities);
			}
			catch
			{
				canOpen = false;
			}

			return canOpen;
		}

		public void OpenUrl(String url)
		{
			var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url));
			var context = Xamarin.Forms.Forms.Context;

			context.StartActivity(intent);
		}
	}

}
