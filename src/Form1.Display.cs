/*
 * Builds the HTML pages and screen calls that show the current item of g_song in the preview
 * browser and on the projection screen. There is one path per item kind: song text, picture,
 * slideshow, video, YouTube, PowerPoint and Bible reference. Every path reads the shared form
 * state: the song, currentDisplayItem, the font sizes and the noBackground, fadedToBlank and
 * fadedToBackground flags. Media files are referenced by file name under the virtual asset host,
 * and the full path is passed alongside to ShowOnPreviewScreen or ShowOnProjectionScreen. The "2"
 * projection variants put every item into one page, and an embedded script shows one item at a
 * time.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using WorshipTime.Properties;


namespace WorshipTime
{
    public partial class Form1 
    {
        //song display
		internal static bool IsImage(string img)
		{

            // Lowercasing comes before the suffix is taken, so "Photo.JPG" matches the same as
            // "photo.jpg".
            img = img.ToLower().AfterLast(".");

			switch (img)
			{
                case "jpg":
                case "jpeg":
                case "gif":
                case "webp":
                case "png":
                case "bmp":
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Only mp4 and webm count as video here; an mp3 background is handled only inside
        /// ShowVideoPreview.
        /// </summary>
        internal bool IsVideo(string img)
        {
            img = img.ToLower().AfterLast(".");

            switch (img)
            {
                case "mp4":
                case "webm":
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Renders the current song item for the preview. The background is the song's own
        /// Background or, when that is empty, the default slide background. An image or video path
        /// gives a black body with a media layer behind the text; any other non-empty value is used
        /// directly as a CSS colour, so "navy" becomes "background-color: navy".
        /// </summary>
        private void ShowSongPreview()
        {
            // Cleared on every song path; ShowBibleReferencePreview sets it back to true.
            g_showingBible = false;
            // Passing true leaves a YouTube window that is currently projecting alone and hides
            // the rest.
            YouTubeScreensHide(true);

            String HTML = "<!DOCTYPE html><html>\r\n<head>\r\n<style type = \"text/css\"> \r\n ";
            

            string background = Settings.Default.DefaultSlideBackground;
            if (g_song != null && g_song.Background != null && g_song.Background.Length > 0)
                background = g_song.Background;

            if (IsImage(background) || IsVideo(background))
                HTML += " body { background-color: black; overflow: hidden; } \r\n";
            else if (background.Length > 0)
                HTML += " body { background-color: " + background + "; overflow: hidden; } \r\n";
            else
                HTML += " body { background-color: black; overflow: hidden; } \r\n";

            // A 90vh line height on the container, with the paragraph as a vertically centred
            // inline block, centres the lyrics top to bottom.
            HTML += " .element { line-height: 90vh; height: 90vh; border: 0px solid green; text-align: center; font-weight: bold; color: white; text-shadow: 1px 1px 2px black, 0 0 2px black, 0 0 2px black; } \r\n";
            // InvariantCulture keeps a dot as the decimal separator, so a size of 2.5 is written
            // as "2.5em" in every locale.
            HTML += " .element p { line-height: 1.2; display: inline-block; vertical-align: middle; font-family: Arial, Helvetica, sans-serif; font-size: " + m_previewfontSize.ToString(CultureInfo.InvariantCulture) + "em; margin-top: 0; margin-bottom: 0;} \r\n ";
            HTML += "</style>\r\n </head>\r\n <body>\r\n";
         
            if (g_song != null && g_song.Items.Count() > 0)
            {
                // The media layer fills the viewport with object-fit cover and sits at z-index -1
                // behind the text; noBackground leaves it out while the body stays black.
                if (!noBackground && IsImage(background))
                    HTML += "<img id=\"background\" style=\"width: 100vw; height: 100vh; object-fit: cover; position: absolute; top: 0px; left: 0px; z-index: -1; transition: opacity 1s;\" src=\"http://appassets.example/" + System.IO.Path.GetFileName(background) + "\" >";
                else if(!noBackground && IsVideo(background))
                    HTML += "<video id=\"background\" muted autoplay style=\"width: 100vw; height: 100vh; object-fit: cover; position: absolute; top: 0px; left: 0px; z-index: -1; transition: opacity 1s;\"><source src=\"http://appassets.example/" + System.IO.Path.GetFileName(background) + "\" ></video>";

                HTML += "<div class=\"element\" >";

                // currentDisplayItem indexes the ordered key list, and that key selects the item's
                // lines, which are joined with line breaks.
                string d = g_song.ItemKeys[currentDisplayItem];

                HTML += "<p>" + string.Join("<br>\r\n", g_song.Items[d].ToArray()) + "</p></div>";

                // The credit footer is added only on the first item and only when an author is
                // set; its font is half the text size, so 4 gives 2em.
                if (currentDisplayItem == 0 && g_song.Author != null && g_song.Author.Length > 0)
                    HTML += "\r\n<div  style=\"position: fixed; bottom: 2px; font-weight: bold; font-size: " + (m_previewfontSize / 2.0).ToString(CultureInfo.InvariantCulture) + "em; color: white; text-shadow: 1px 1px 2px black, 0 0 2px black, 0 0 2px black; \">" + g_song.Title + " by " + g_song.Author + ", Copyright &copy;" + g_song.Copyright + "</div>";

                HTML += "\r\n";


            }
            
            
            HTML += "</body></html>\r\n";

            previewBrowser.ShowOnPreviewScreen(HTML, background);

            // The worship-team view is refreshed each time the preview changes, so both views show
            // the same item.
            songFullPreview.ShowSongInWorshipTeamBrowser(false);
        }

        /// <summary>
        /// Renders the current song item for the projection screen. Unlike the preview, only the
        /// song's own Background supplies an image or video; the default background is used only as
        /// a colour. fadedToBlank and noBackground force a black body.
        /// </summary>
        private void ShowSongProjection()
        {
            g_showingBible = false;

            String HTML = "<!DOCTYPE html><html>\r\n<head>\r\n<style type = \"text/css\"> \r\n ";

            if (noBackground || fadedToBlank)
                HTML += " body { background-color: black; overflow: hidden; } \r\n";
            else if (g_song == null || g_song.Items.Count() == 0 || g_song.Background == null || g_song.Background.Length == 0)
            {
                // A default background that contains ":" is treated as a file path such as a drive
                // path and becomes black; any other value is used as the body colour.
                if (!(Settings.Default.DefaultSlideBackground.Contains(":")))
                    HTML += " body { background-color: " + Settings.Default.DefaultSlideBackground + "; overflow: hidden; transition: background-color 1s; } \r\n";
                else
                    HTML += " body { background-color: black; overflow: hidden; transition: background-color 1s; } \r\n";
            }
            else if (IsImage(g_song.Background.ToString()) || IsVideo(g_song.Background.ToString()))
                HTML += " body { background-color: black; overflow: hidden; transition: background-color 1s; } \r\n";
            else if (g_song.Background.Length > 0)
                HTML += " body { background-color: " + g_song.Background + "; overflow: hidden; transition: background-color 1s; } \r\n";

            HTML += " .element { line-height: 95vh; height: 95vh; border: 0px solid green; text-align: center; font-weight: bold; color: white; text-shadow: 1px 1px 3px black, 0 0 3px black, 0 0 3px black; } \r\n";
            HTML += " .element p { line-height: 1.2; display: inline-block; vertical-align: middle; font-family: Arial, Helvetica, sans-serif; font-size: " + m_projectionfontSize.ToString(CultureInfo.InvariantCulture) + "em; margin-top: 0; margin-bottom: 0; opacity: 1; transition: opacity 1s;} \r\n ";
            HTML += "</style>\r\n </head>\r\n <body id=\"body\">\r\n";

            // fadedToBackground keeps the body colour but drops the text and media; fadedToBlank
            // leaves only a black body.
            if (g_song != null && g_song.Items.Count() > 0 && !fadedToBackground && !fadedToBlank)
            {
                if (g_song.Background != null)
                {
                    string bg = g_song.Background.ToString();
                    if (!noBackground && IsImage(bg))
                        HTML += "<img id=\"background\" style=\"width: 100vw; height: 100vh; object-fit: cover; position: absolute; top: 0px; left: 0px; z-index: -1; transition: opacity 1s;\" src=\"http://appassets.example/" + System.IO.Path.GetFileName(g_song.Background) + "\" >";
                    else if (!noBackground && IsVideo(bg))
                        HTML += "<video id=\"background\" muted autoplay style=\"width: 100vw; height: 100vh; object-fit: cover; position: absolute; top: 0px; left: 0px; z-index: -1; transition: opacity 1s;\"><source src=\"http://appassets.example/" + System.IO.Path.GetFileName(g_song.Background) + "\" ></video>";
                }

                HTML += "<div class=\"element\" >";

                string d = g_song.ItemKeys[currentDisplayItem];

                // The text paragraph and the footer carry ids and one-second opacity transitions.
                HTML += "<p id=\"main\">" + string.Join("<br>\r\n", g_song.Items[d].ToArray()) + "</p></div>";

                if (currentDisplayItem == 0 && g_song.Author != null && g_song.Author.Length > 0)
                    HTML += "\r\n<div id=\"footer\" style=\"position: fixed; bottom: 10px; font-weight: bold; font-size: " + (m_projectionfontSize / 2.0).ToString(CultureInfo.InvariantCulture) + "em; color: white; text-shadow: 1px 1px 2px black, 0 0 2px black, 0 0 2px black; transition: opacity 1s; \">" + g_song.Title + " by " + g_song.Author + ", Copyright &copy;" + g_song.Copyright + "</div>";

                HTML += "\r\n";

            }

            
            HTML += "</body></html>\r\n";

            // The null-conditional passes null as the background when no song is loaded.
            BibleProjectionScreen.ShowOnProjectionScreen(HTML, g_song?.Background);
        }

        /// <summary>
        /// Builds one projection page that holds every song item as a hidden slide and reveals the
        /// one selected in versesCombo. Background choice matches the preview: the song's
        /// Background, otherwise the default. Any running external presentation process is asked to
        /// close its main window first.
        /// </summary>
        private void ShowSongProjection2()
        {
            if (powerPoint != null && !powerPoint.HasExited)
                powerPoint.CloseMainWindow();

            g_showingBible = false;

            String HTML = "<!DOCTYPE html><html>\r\n<head>\r\n<style type = \"text/css\"> \r\n ";

            string background = Settings.Default.DefaultSlideBackground;
            if (g_song != null && g_song.Background != null && g_song.Background.Length > 0)
                background = g_song.Background;

            if (noBackground || fadedToBlank)
                HTML += " body { background-color: black; overflow: hidden; } \r\n";
            else
            {
                if (IsImage(background) || IsVideo(background))
                    HTML += " body { background-color: black; overflow: hidden; } \r\n";
                else if (background.Length > 0)
                    HTML += " body { background-color: " + background + "; overflow: hidden; } \r\n";
                else
                    HTML += " body { background-color: black; overflow: hidden; } \r\n";
            }

            HTML += " .element { line-height: 95vh; height: 95vh; text-align: center; font-weight: bold; color: white; text-shadow: 1px 1px 3px black, 0 0 3px black, 0 0 3px black; } \r\n";
            HTML += " .element p { line-height: 1.2; display: inline-block; vertical-align: middle; font-family: Arial, Helvetica, sans-serif; font-size: " + m_projectionfontSize.ToString(CultureInfo.InvariantCulture) + "em; margin-top: 0; margin-bottom: 0; opacity: 1; transition: opacity 1s;} \r\n ";
            HTML += "</style>\r\n </head>\r\n <body id=\"body\">\r\n";

            if (g_song != null && g_song.Items.Count() > 0 && !fadedToBackground && !fadedToBlank)
            {
                if (!noBackground && IsImage(background))
                    HTML += "<img id=\"background\" style=\"width: 100vw; height: 100vh; object-fit: cover; position: absolute; top: 0px; left: 0px; z-index: -1; transition: opacity 1s;\" src=\"http://appassets.example/" + System.IO.Path.GetFileName(background) + "\" >";
                else if (!noBackground && IsVideo(background))
                    HTML += "<video id=\"background\" muted autoplay style=\"width: 100vw; height: 100vh; object-fit: cover; position: absolute; top: 0px; left: 0px; z-index: -1; transition: opacity 1s;\"><source src=\"http://appassets.example/" + System.IO.Path.GetFileName(background) + "\"></video>";

                for (int i = 0; i < g_song.Items.Count(); i++)
                {
                    // Each item is wrapped in a mySlides div, which is the class the script
                    // collects to switch between items.
                    HTML += "<div class=\"mySlides\" style=\"transition: height 0s ease 0.5s; transition: opacity 0.5s\">";

                    HTML += "<div class=\"element\" >";

                    string d = g_song.ItemKeys[i];

                    HTML += "<p id=\"main\">" + string.Join("<br>\r\n", g_song.Items[d].ToArray()) + "</p></div>";

                    // The footer goes inside the first slide only, so it is shown with that slide
                    // and hidden with the others.
                    if (i == 0 && g_song.Author != null && g_song.Author.Length > 0)
                        HTML += "\r\n<div id=\"footer\" style=\"position: fixed; bottom: 10px; font-weight: bold; font-size: " + (m_projectionfontSize / 2.0).ToString(CultureInfo.InvariantCulture) + "em; color: white; text-shadow: 1px 1px 2px black, 0 0 2px black, 0 0 2px black; transition: opacity 1s; \">" + g_song.Title + " by " + g_song.Author + ", Copyright &copy;" + g_song.Copyright + "</div>";
                    
                    HTML += "</div>";
                    HTML += "\r\n";
                }
            }

            // The starting slide comes from the combo's selected index, and showDivs runs as soon
            // as the script loads.
            HTML += String.Format("<script>\tvar myIndex = {0}; ", versesCombo.SelectedIndex);
            // showDivs collapses every slide to zero opacity and height, wraps the index and then
            // shows one slide. With five slides, index 5 wraps to 0 and index -1 wraps to 4, so an
            // unselected combo (-1) starts on the last slide. gotoDiv, plusDivs and nextDiv change
            // the global index and then call showDivs.
            HTML += @"
						showDivs(myIndex);

						function gotoDiv(n)
						{
							myIndex = n;
							showDivs();
						}

						function plusDivs(n)
						{
							myIndex += n;
							showDivs();
						}

						function nextDiv()
						{
							myIndex += 1;
							showDivs();
						}

						function showDivs() 
						{
							var i;
							var x = document.getElementsByClassName('mySlides');
							for (i = 0; i < x.length; i++)
							{
								x[i].style.opacity = '0';
								x[i].style.height = '0';
							}
			
							if (myIndex >= x.length)
								{ myIndex = 0;}
							else if (myIndex < 0)
								myIndex = x.length - 1;
							x[myIndex].style.opacity = '1';
							x[myIndex].style.height = '95vh';
						}
					</script>";
            HTML += "</body></html>\r\n";
            

            BibleProjectionScreen.ShowOnProjectionScreen(HTML, background);
        }


        /// <summary>
        /// Builds a page with the song's Background as a full-screen, looping, muted video under a
        /// semi-transparent bar. Here the raw Background value is the video source rather than a
        /// file name under the asset host. Nothing is built unless the preview is visible and the
        /// song has items.
        /// </summary>
        void SongToHtmlVideoBackground()
        {

            if (previewBrowser.Visible && g_song != null && g_song.Items.Count() > 0)
            {
                string html = "<!DOCTYPE html><html><head> <meta name = \"viewport\" content=\"width=device-width, initial-scale=1\">";
                html += "<style> * { box-sizing: border-box; }\tbody { margin: 0; font-family: Arial; font-size: 17px; }";
                html += " #myVideo { position: fixed; right: 0; bottom: 0;\tmin-width: 100%; min-height: 100%; } ";
                html += " .content { position: fixed; bottom: 0; background: rgba(0, 0, 0, 0.5); color: #f1f1f1;  width: 100%; padding: 20px; } ";
                html += " #myBtn { width: 200px; font-size: 18px; padding: 10px; border: none; background: #000; color: #fff;  cursor: pointer;\t} ";
                html += " #myBtn:hover { background: #ddd;  color: black; }</style></head>";

                html += "<body> <video autoplay muted loop id=\"myVideo\"> <source src=\"" + g_song.Background + "\" type=\"video/mp4\"> Your browser does not support HTML5 video.</video> ";
                html += "</div> </body> </html> ";

                if (previewBrowser.Visible)
                    previewBrowser.ShowOnPreviewScreen(html, g_song.Background);
            }

        }

        /// <summary>
        /// Shows the picture letterboxed in the preview: contain sizing, centred on black, with no
        /// text.
        /// </summary>
        private void ShowPicturePreview()
        {
            YouTubeScreensHide(true);
            
            String HTML = "<!DOCTYPE html><html>\r\n<head>\r\n<style type = \"text/css\"> \r\n ";
            HTML += " body { background-image: url(\"http://appassets.example/" + System.IO.Path.GetFileName(g_song.Background) + "\");  background-repeat: no-repeat; background-size: contain; background-attachment: fixed; background-position: center; background-color: black; } \r\n";
            HTML += "</style>\r\n </head>\r\n <body>\r\n";
            HTML += "</body></html>\r\n";

            previewBrowser.ShowOnPreviewScreen(HTML, g_song.Background);


            // ShowVideoPreview2 hides the preview browser, so it is shown again here.
            previewBrowser.Show();
        }

        /// <summary>
        /// Projects the picture through ProgectionScreen after hiding the browser-based projection
        /// screen. When faded to blank, the zoom background is cleared and the screen is redrawn,
        /// but VerseText and FooterText are not reset on that path.
        /// </summary>
        private void ShowPictureProjection()
        {
            if (powerPoint != null && !powerPoint.HasExited)
                powerPoint.CloseMainWindow();

            BibleProjectionScreen.Hyde();

            g_showingBible = false;
         
            if (fadedToBlank)
            {
                ProgectionScreen.SetBackgroundZoom = null;
                ProgectionScreen.ShowOnProjectionScreen();
            }
            else
            {
                // The text is cleared before the picture is set, so no lyrics or footer remain on
                // top of it.
                ProgectionScreen.VerseText = "";
                ProgectionScreen.FooterText = "";
                ProgectionScreen.SetBackgroundZoom = g_song.Background;
                ProgectionScreen.ShowOnProjectionScreen();
            }
        }

        /// <summary>
        /// Plays the item through mediaDisplay. When that display already holds this file, playback
        /// is not restarted and the preview explains where the video is. Otherwise the current
        /// media is hidden and the new file is loaded without controls. A fade then hides the
        /// display.
        /// </summary>
        private void ShowPictureProjection2()
        {
            if (powerPoint != null && !powerPoint.HasExited)
                powerPoint.CloseMainWindow();

            if (mediaDisplay != null && mediaDisplay.mediaFile == g_song.Background)
            {
                ShowMessageOnPreviewScreen("Video is playing on main screen<br>Use the Video Controls below");
            }
            else 
            {
                if (mediaDisplay != null)
                    mediaDisplay.Hyde();
                mediaDisplay.Create(g_song.Background, null);
            }

            if (fadedToBlank || fadedToBackground)
            {
                mediaDisplay.Hyde();
                ShowMessageOnPreviewScreen("Video faded out by user");
            }
        }

        /// <summary>
        /// Previews the current slide; the first line of a slideshow item is its image path.
        /// </summary>
        private void ShowSlideshowPreview()
        {
            YouTubeScreensHide(true);

            string d = g_song.ItemKeys[currentDisplayItem];

            string HTML = "<!DOCTYPE html><html>\r\n<head>\r\n<style type = \"text/css\"> \r\n ";
            HTML += " body { background-image: url(\"http://appassets.example/" + System.IO.Path.GetFileName(g_song.Items[d][0]) + "\");  background-repeat: no-repeat; background-size: contain; background-attachment: fixed; background-position: center; background-color: black; } \r\n";
            HTML += "</style>\r\n </head>\r\n <body>\r\n";
            HTML += "</body></html>\r\n";

            previewBrowser.ShowOnPreviewScreen(HTML, g_song.Items[d][0]);

            
            songFullPreview.ShowSlideshowInWorshipTeamBrowser(false);
        }

        /// <summary>
        /// Projects the current slide through ProgectionScreen in the same way as
        /// ShowPictureProjection, using the item's first line as the image.
        /// </summary>
        private void ShowSlideshowProjection()
        {
            if (powerPoint != null && !powerPoint.HasExited)
                powerPoint.CloseMainWindow();

            BibleProjectionScreen.Hyde();

            g_showingBible = false;

            string d = g_song.ItemKeys[currentDisplayItem];

            if (fadedToBlank)
            {
                ProgectionScreen.SetBackgroundZoom = null;
                ProgectionScreen.ShowOnProjectionScreen();
            }
            else
            {
                ProgectionScreen.VerseText = "";
                ProgectionScreen.FooterText = "";
                ProgectionScreen.SetBackgroundZoom = g_song.Items[d][0];
                ProgectionScreen.ShowOnProjectionScreen();
            }
        }

        /// <summary>
        /// Builds one page with every slide image stacked and collapsed to zero height; the script
        /// expands the selected one to 100vh. The song's Background is added as a plain image above
        /// them unless the screen is faded to blank.
        /// </summary>
        private void ShowSlideshowProjection2()
        {
            if (powerPoint != null && !powerPoint.HasExited)
                powerPoint.CloseMainWindow();
            g_showingBible = false;

            String imgDir = "";
            String HTML = "<!DOCTYPE html><html>\r\n<head>\r\n<style type = \"text/css\"> \r\n ";
            HTML += " body { background-color: black; height: 98vh; overflow: hidden; } \r\n";
            HTML += " img { display: block;\tmargin-left: auto; margin-right: auto; width: 99%; }";
            HTML += " .mySlides { object-fit:contain; transition: all 0.75s;  }";
            HTML += "</style>\r\n </head>\r\n <body id=\"body\">\r\n";

            if(!fadedToBlank)
                HTML += "<img src=\"" + g_song.Background + "\" >";

            // Images
            HTML += "<div>";
            for (int j = 0; j < g_song.Items.Count(); j++)
            {
                string d = g_song.ItemKeys[j];

                // Overwritten on each pass, so after the loop it holds the full path of the last
                // item's image. That path is what is passed to ShowOnProjectionScreen.
                imgDir = System.IO.Path.GetFullPath(g_song.Items[d][0]);
                HTML += "<img class=\"mySlides\" src=\"http://appassets.example/" + System.IO.Path.GetFileName(g_song.Items[d][0]) + "\" >";
            }
            HTML += "</div>";

            HTML += String.Format("<script>\tvar myIndex = {0}; ", versesCombo.SelectedIndex);
            // Unlike the song version, this script changes only height, and the slides' CSS
            // transition animates it; index wrap works the same way, so -1 selects the last image.
            HTML += @"
						showDivs(myIndex);

						function gotoDiv(n)
						{
							myIndex = n;
							showDivs();
						}

						function plusDivs(n)
						{
							myIndex += n;
							showDivs();
						}

						function nextDiv()
						{
							myIndex += 1;
							showDivs();
						}

						function showDivs() 
						{
							var i;
							var x = document.getElementsByClassName('mySlides');
							for (i = 0; i < x.length; i++)
							{
								x[i].style.height = 0;
							}
			
							if (myIndex >= x.length)
								{ myIndex = 0;}
							else if (myIndex < 0)
								myIndex = x.length - 1;
							x[myIndex].style.height = '100vh';
						}
					</script>";
            HTML += "</body></html>\r\n";

            BibleProjectionScreen.ShowOnProjectionScreen(HTML, imgDir);
        }

        /// <summary>
        /// Previews the song's video in a muted, autoplaying player with controls. When
        /// mediaDisplay already has the same file loaded, the preview shows a message instead, so
        /// the video does not play a second time. The source type comes from the suffix: .webm
        /// gives video/webm, .mp3 gives audio/mp3, and anything else is declared as video/mp4.
        /// </summary>
        private void ShowVideoPreview()
        {
            YouTubeScreensHide(true);

            string mediaPath = "";
            if (mediaDisplay != null)
                mediaPath = mediaDisplay.mediaFile;

            string songFile = g_song.Background;
            if(mediaPath == songFile)
            {
                ShowMessageOnPreviewScreen("Video is playing on main screen<br>Use the Video Controls below");
            }
            else { 
            
                String HTML = "";
                
                HTML += "<!DOCTYPE html> ";
                HTML += "<html> ";
                HTML += "<head><style type = \"text/css\">";
                HTML += " body { background-color: black; overflow: hidden; } \r\n";
                HTML += "video{ height: 95vh; object-fit: contain; display: block; margin: auto; }";
                HTML += "</style></head> ";
                HTML += "<body> ";

                HTML += "<div> ";
                // The player height is 90% of the browser height, so 400 pixels gives "360".
                HTML += "<video id=\"myVideoPreview\" controls muted autoplay height=\"" + (previewBrowser.Height * 0.9).ToString() + "\">";
                if (g_song.Background.EndsWith(".webm", StringComparison.OrdinalIgnoreCase))
                    HTML += "<source src=\"http://appassets.example/" + System.IO.Path.GetFileName(g_song.Background) + "\" type=\"video/webm\">";
                else if (g_song.Background.EndsWith(".mp3", StringComparison.OrdinalIgnoreCase))
                    HTML += "<source src=\"http://appassets.example/" + System.IO.Path.GetFileName(g_song.Background) + "\" type=\"audio/mp3\">";
                else
                    HTML += "<source src=\"http://appassets.example/" + System.IO.Path.GetFileName(g_song.Background) + "\" type=\"video/mp4\">";
                HTML += "Your browser does not support the HTML5 Video element.";
                HTML += "</video>";
                HTML += "</div> ";
                
                HTML += "</body>";
                HTML += "</html>";

                previewBrowser.ShowOnPreviewScreen(HTML, g_song.Background);
            }
        }

        /// <summary>
        /// Uses the native preview player instead of the browser: the browser is hidden, the file
        /// is assigned, and the player is muted before it is shown.
        /// </summary>
        private void ShowVideoPreview2()
        {
            YouTubeScreensHide(true);
          
            previewBrowser.Visible = false;
    
             mediaPreviewDisplay.mediaFile = g_song.Background;
            mediaPreviewDisplay.Mute();
            mediaPreviewDisplay.Show();
        }

        /// <summary>
        /// Projects the video through mediaDisplay with the shared media controls attached. The
        /// preview player is muted and rewound to 0 first, so only the main screen is heard. A file
        /// that is already loaded keeps playing from where it is. A fade hides the display after
        /// loading and notes this on the preview.
        /// </summary>
        private void ShowVideoProjection()
        {
            if (powerPoint != null && !powerPoint.HasExited)
                powerPoint.CloseMainWindow();

            mediaPreviewDisplay.Mute();
            mediaPreviewDisplay.PlayPosition = 0;

            if  (mediaDisplay != null && mediaDisplay.mediaFile == g_song.Background)
            { }
            else { 

                mediaDisplay.Create(g_song.Background, mediaControls);
                mediaDisplay.Show();
            }
            if (fadedToBlank || fadedToBackground)
            {
                mediaDisplay.Hyde();
                ShowMessageOnPreviewScreen("Video faded out by user");
            }
        }



        /// <summary>
        /// Previews a YouTube item only when a connection check succeeds. The matching window is
        /// the one whose Url text equals the song's Background. If it is already projecting, a
        /// message is shown instead. Otherwise it is placed over the preview web view at that
        /// view's screen position and size, and the browser is hidden.
        /// </summary>
        private void ShowYouTubePreview()
        {
            YouTubeScreensHide(true);
            if (Helper.CheckForInternetConnection())
            {
                foreach (var YouTubeScreen in YouTubeScreens)
                {
                    if (YouTubeScreen.Url != null)
                    {
                        if (YouTubeScreen.Url.ToString() == g_song.Background)
                        {
                            if (YouTubeScreen.OnProjectionScreen)
                            {
                                ShowMessageOnPreviewScreen("Video is playing on main screen<br>Use the Video Controls below");
                            }
                            else
                            {
                                YouTubeScreen.ShowOnPreviewScreen(previewBrowser.webView21.PointToScreen(System.Drawing.Point.Empty), previewBrowser.Size);
                                previewBrowser.Hide();
                            }
                        }
                    }
                }
            }
            else
            {
                ShowMessageOnPreviewScreen("No internet connection");
            }
        }

        /// <summary>
        /// Shows the YouTube window whose Url matches the song's Background and hides all others.
        /// When faded, the projection is cleared and every window is hidden, including one that is
        /// projecting, because false is passed. Without a connection, everything is hidden and a
        /// message is projected.
        /// </summary>
        private void ShowYouTubeProjection()
        {
            if (Helper.CheckForInternetConnection())
            {
                if (!(fadedToBlank || fadedToBackground)) {

                    if (powerPoint != null && !powerPoint.HasExited)
                        powerPoint.CloseMainWindow();
                    foreach (var YouTubeScreen in YouTubeScreens)
                    {
                        // The null-conditional lets a window with no Url compare as unequal, so
                        // that window is hidden.
                        if (YouTubeScreen.Url?.ToString() == g_song.Background)
                        {
                            YouTubeScreen.ShowOnProjectionScreen();
                        }
                        else
                        {
                            YouTubeScreen.Hyde();
                        }
                    }
                    ShowMessageOnPreviewScreen("Video is playing on main screen<br>Use the Video Controls below");
                }
                else
                {
                    ShowMessageOnPreviewScreen("Video faded out by user");
                    ShowMessageOnProjectionScreen("");
                    YouTubeScreensHide(false);

                }

            }
            else
            {
                YouTubeScreensHide(false);
                ShowMessageOnProjectionScreen("No internet connection");
            }
        }

        /// <summary>
        /// Hides YouTube windows and returns at once if none exist. Passing true keeps a projecting
        /// window visible. Passing false reloads each projecting window before hiding it, so no
        /// window is left running the video.
        /// </summary>
        internal static void YouTubeScreensHide(bool dontHideIfProjecting)
        {
            if (YouTubeScreens == null)
                return;

            foreach (var yt in YouTubeScreens)
            {
                if (yt.OnProjectionScreen && dontHideIfProjecting)
                {
                    //don't hide, it's projecting the current song
                }
                else
                {
                    if (yt.OnProjectionScreen) //if it is on the projection screen
                    {
                        yt.Reload();
                    }
                    yt.Hyde(); //hide it
                }
            }

        }

        /// <summary>
        /// No slide preview is rendered for a presentation; only its title appears as a message.
        /// </summary>
        private void ShowPowerPointPreview()
        {
            YouTubeScreensHide(true);
            ShowMessageOnPreviewScreen(g_song.Title);
        }

        /// <summary>
        /// Opens the presentation through the PowerPoint object model and runs it as a slide show.
        /// If that throws, the error is logged and the external program at the fixed path is
        /// started with --show. When faded, only the process started by that external path is
        /// hidden, and both screens show fade messages.
        /// </summary>
        private void ShowPowerPointProjection()
        {
            if (!fadedToBlank && !fadedToBackground) { 
                try
                {
                    // Creates the COM object for the given class id and casts it to the PowerPoint
                    // Application interface; a failure here leads to the external-program path
                    // below.
                    oPPT = (Microsoft.Office.Interop.PowerPoint.Application)Activator.CreateInstance(Marshal.GetTypeFromCLSID(
                        new Guid("91493441-5A91-11CF-8700-00AA0060263B")));

                    objPresSet = oPPT.Presentations;



                    // Opened not read-only, with no new title and no window; not being read-only
                    // is what lets the Save below write the media settings back.
                    objPres = objPresSet.Open(g_song.Background, MsoTriState.msoFalse, MsoTriState.msoFalse, MsoTriState.msoFalse);
                    // Presenter view is turned on when either the popout setting or the
                    // full-controls box is set.
                    if (Settings.Default.PptPopout || cbPptFullControls.Checked)
                        objPres.SlideShowSettings.ShowPresenterView = MsoTriState.msoTrue;
                    else
                        objPres.SlideShowSettings.ShowPresenterView = MsoTriState.msoFalse;

                    objPres.SlideShowSettings.Run();
                    oSlideShowView = objPres.SlideShowWindow.View;

                    // soffice records which path is showing the presentation: false for the object
                    // model and true for the external program.
                    soffice = false;

                    ShowMessageOnPreviewScreen("PowerPoint showing on main screen");

                    foreach (Slide objSl in objPres.Slides)
                    {
                        foreach (Microsoft.Office.Interop.PowerPoint.Shape objShape in objSl.Shapes)
                        {
                            try
                            {
                                // Any shape whose media properties cannot be read falls into the
                                // empty catch, so the loop goes on to the next shape.
                                var mediaType = objShape.MediaType;

                                if (mediaType == PpMediaType.ppMediaTypeMovie || mediaType == PpMediaType.ppMediaTypeSound)
                                {
                                    //videos & sound clips rewind and autoplay
                                    objShape.AnimationSettings.PlaySettings.RewindMovie = MsoTriState.msoTrue;
                                    objShape.AnimationSettings.PlaySettings.PlayOnEntry = MsoTriState.msoTrue;
                                    Microsoft.Office.Interop.PowerPoint.MediaFormat mediaFormat = objShape.MediaFormat;
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    // Saving stores the rewind and autoplay changes in the presentation file
                    // itself.
                    objPres.Save();

                    // With full controls, this form goes behind the other windows so the
                    // presentation windows can be reached.
                    if (cbPptFullControls.Checked)
                        SendToBack();

                }
                catch (Exception e)
                {
                    SimpleLogger.SimpleLog.Error(e.Message, true);

                    try
                    {
                        // The process is kept in powerPoint so the fade branch and the projection
                        // methods can find its window later.
                        powerPoint = new System.Diagnostics.Process();
                        powerPoint.StartInfo.FileName = "C:\\Program Files\\LibreOffice\\program\\simpress.exe";
                        powerPoint.StartInfo.Arguments = " --show \"" + g_song.Background + "\"";

                        powerPoint.Exited += PowerPoint_Exited;
                        powerPoint.Start();
                        soffice = true;
                        ShowMessageOnPreviewScreen("PowerPoint showing on main screen");
                    }
                    catch
                    {
                        // powerPoint is set back to null, so the checks for a running process skip
                        // the failed one.
                        powerPoint = null;
                        MessageBox.Show("To show PowerPoint presentations, install\r\nPowerPoint or LibreOffice on this PC");
                    }
                }
            }
            else
            {
                
                if (powerPoint != null && !powerPoint.HasExited)
                {
                    // Only the window of the external process is hidden; a slide show started
                    // through the object model is not touched here.
                    BibleForm.ShowWindow(powerPoint.MainWindowHandle, BibleForm.SW_HIDE);
                }
                ShowMessageOnPreviewScreen("PowerPoint faded out by user");
                ShowMessageOnProjectionScreen("");
            }
        }
                
        /// <summary>
        /// Subscribed to the Exited event of the external process; it does nothing.
        /// </summary>
        private void PowerPoint_Exited(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Renders the current Bible item for the preview over the song's background image. The
        /// html and body are laid out as a table and table cell, which centres the passage
        /// vertically. Headings h3 and h4, lists and links are hidden. The page then passes through
        /// BibleSearch.AddMouseHandling before it is shown, and g_showingBible is set only after
        /// that.
        /// </summary>
        private void ShowBibleReferencePreview()
        {
            YouTubeScreensHide(true);
            double fontSize = m_fontSizeBiblePreview;

            String HTML = "<!DOCTYPE html><html>\r\n<head>\r\n<style type = \"text/css\"> \r\n ";
            HTML += " body { font-family: Arial, Helvetica, sans-serif; background-color: black; margin-left: 3%; margin-right: 3%; } \r\n";
            HTML += " html, body { width: 100%; height: 100%;\t} "; //vertical center text
            HTML += " html { display: table; } "; // vertical center text
            HTML += " body { display: table-cell; vertical-align: middle; color: white;\r\n\t\t\t\t\t";
			HTML += " font-size: " + fontSize.ToString(CultureInfo.InvariantCulture) +
				"em; text-shadow: -1px 1px 2px black, 0 0 2px black, 0 0 2px black; transition: opacity 1s; } "; // vertical center text, white text
			HTML += " h2 {  font-style: italic; font-size: 1.2em; } \r\n ";
			HTML += " h3, h4,ol,a { display: none; } \r\n ";
			HTML += " div {  font-weight: bold;  margin: 0.5%; } \r\n ";


			HTML += "</style>\r\n </head>\r\n <body>\r\n";

			HTML += "<img id=\"background\" style=\"width: 100vw; height: 100vh; object-fit: cover; position: fixed; top: 0px; left: 0px; z-index: -1; transition: opacity 1s;\" src=\"http://appassets.example/" + System.IO.Path.GetFileName(g_song.Background) + "\" >";

			HTML += "<div id=\"main\" class=\"element\" >";

            string d = g_song.ItemKeys[currentDisplayItem];
            
			// The item's lines are joined with plain line breaks, not <br>, so they flow together
			// as one paragraph.
			HTML += "<p>" + string.Join("\r\n", g_song.Items[d].ToArray()) + "</p></div>";
            
            HTML += "</div>";


            HTML += "\r\n";

                        
            HTML += "</body></html>\r\n";
            HTML = BibleSearch.AddMouseHandling(HTML);
			previewBrowser.ShowOnPreviewScreen(HTML, g_song.Background);
            g_showingBible = true;
        }

    }
}
