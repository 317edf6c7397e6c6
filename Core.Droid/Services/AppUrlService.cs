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
			var uri = true;

			var context = Android.App.Application.Context.ApplicationContext;
			var pm = context.PackageManager;
			try
			{
				pm.GetPackageInfo(url, PackageInfoFlags.Activities);
			}
			catch
			{
				uri = false;
			}

			return uri;
		}

		public void OpenUrl(String url)
		{
			var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url));
			var uri = Xamarin.Forms.Forms.Context;

			uri.StartActivity(intent);
		}
	}

}
