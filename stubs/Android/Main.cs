// Stand-in for Android's start of the app, compiled into the Android head: the device launches its activity.
static class AndroidMain
{
    static void Main() => Android.AndroidDevice.Run(typeof(AndroidMain).Assembly);
}
