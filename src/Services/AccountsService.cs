/*
 * Serves the gRPC account endpoints of a residence billing system. These endpoints create monthly
 * charges per unit, take a user's payment proof, let admins verify and close charges, charge saved
 * cards, and report totals and lists. Write methods load Accounts rows through the injected
 * AppDbContext, change status flags and save, then trigger side effects: a payment intent through
 * SendNotification.CreatePaymentIntent, a Firebase push, a PNG receipt drawn with SkiaSharp, and
 * WhatsApp messages. Receipt generation keeps state on disk, where a per-residence counter file
 * numbers the receipts and the drawn image is read back into Accounts.Receipt. Read methods
 * project rows into protobuf models, turn null byte arrays into empty ByteStrings, and turn caught
 * exceptions into ErrorModel replies.
 */
using System.Net;
using Google.Protobuf;
using Grpc.Core;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using SOLRITRA.GrpcService.Context;
using SOLRITRA.GrpcService.Utility;
using SOLRITRA.Utility.Models;
using PaymentIntent = Stripe.PaymentIntent;
using SkiaSharp;
using TypeConverter = SOLRITRA.Utility.TypeConverter;

namespace SOLRITRA.GrpcService.Services;

public partial class AccountsService : RpcAccounts.RpcAccountsBase
{
	#region Global Declaration
	/// <summary>
	/// Every endpoint reads and writes through this EF Core context, so within one call an entity
	/// marked with Update is written by whichever SaveChangesAsync comes next.
	/// </summary>
	private readonly AppDbContext _db;
	/// <summary>
	/// Supplies the card secret key passed to CreatePaymentIntent and the base folder used by
	/// GeneratePaymentPDF.
	/// </summary>
	private readonly AuthConfig _authConfig;
	#endregion

	#region Constructor
	/// <summary>
	/// Both dependencies arrive by constructor injection and the service keeps no other fields, so
	/// anything shared between calls lives in the database or in files on disk.
	/// </summary>
	public AccountsService(AppDbContext db,AuthConfig authConfig)
	{
		_db = db;
		_authConfig = authConfig;
	}
	#endregion

	#region Accounts
	/// <summary>
	/// Creates or overwrites the charge for one AccountYear and AccountMonth. With AccrossAllUnits
	/// it walks every unit of the residence; otherwise it handles only request.UnitId. A row that
	/// already exists for the same unit, residence, year and month is changed only when
	/// OverwriteExisting is set, so repeating a call without that flag adds nothing. New rows that
	/// start Approved in a residence with a StripeAccountId are charged at once. This method has no
	/// try/catch, so parse and database errors reach the gRPC layer as failures rather than as
	/// ErrorModel replies.
	/// </summary>
	[Authorize (Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
	public async override Task<AccountsResponse> InsertAccounts(AccountsRequest request, ServerCallContext context)
	{
			// Built from the request and used here only as a template: it supplies Unit and
			// Residence, which FindAsync loads by id and leaves null for unknown ids. Guid.Parse
			// throws FormatException on a malformed UnitId or ResidenceId.
			Accounts newAccount = new Accounts
			{
				AccountsId = new Guid(),
                BillFor = request.PaymentFor,
                DateCreated = DateTime.Now,
				UnitId = Guid.Parse(request.UnitId),
                ResidenceId = Guid.Parse(request.ResidenceId),
                VerifiedAdminStatus = request.AdminpaymentStatus,
                AccountYear = request.AccountYear,
				AccountMonth = request.AccountMonth,
                Description = request.Description,
				Fees = request.Fees,
                FeeTitle = request.FeeTitle,
                DueDate = TypeConverter.UnixTimeStampToDateTime(request.DueDate),
                IsRead = request.IsRead,
                PaymentConfirmationSend = request.PaymentConfirmationSend,
                PaymentStatus = request.PaymentStatus,
                PaymentBy = request.PaymentBy,
                Unit = await _db.Units.FindAsync(Guid.Parse(request.UnitId)),
                Residence = await _db.Residences.FindAsync(Guid.Parse(request.ResidenceId)),
            };

			// Any earlier account of the unit in this residence, whatever its month. When there is
			// none, the ?? fallback substitutes the newly built one, so the result is never null.
			// Its Unit and Residence are what the later duplicate checks compare against.
			Accounts existingAccount = await _db.Accounts
				.Where(a => a.UnitId == Guid.Parse(request.UnitId) && a.ResidenceId == Guid.Parse(request.ResidenceId))
				.FirstOrDefaultAsync() ?? newAccount;

			if (existingAccount != null)
			{
				// Bulk mode: one charge per unit of the residence for the requested month and
				// year.
				if (request.AccrossAllUnits)
				{
					// Loads all units of the residence into a list before the loop, because the
					// loop body issues further queries and saves on the same context.
					List<Unit> units = _db.Units.Where(a => a.ResidenceId == Guid.Parse(request.ResidenceId)).ToList();

					foreach (Unit unit in units)
					{
						// Duplicate guard. EF compares the Unit and Residence navigations by key,
						// so a unit already billed for this month and year goes to the else
						// branch. Example: with units A, B and C where only B has a bill for the
						// month, A and C get new rows and B is overwritten only with
						// OverwriteExisting.
						if (!_db.Accounts.Any(a => a.Unit == unit && a.Residence == existingAccount.Residence && a.AccountYear == request.AccountYear && a.AccountMonth == request.AccountMonth))
						{
							// CreateUnitAccount builds this unit's row from the request and the
							// template. AddAsync only starts tracking it; a later SaveChangesAsync
							// writes it.
							Accounts attachToAll = CreateUnitAccount(request, unit, existingAccount);
							await _db.Accounts.AddAsync(attachToAll);

							// Immediate charge path for a new row: only when it was created
							// Approved and the residence has a StripeAccountId. The row is saved
							// before any external charge is attempted, so it exists whatever the
							// payment outcome.
							if (attachToAll.PaymentStatus == PaymentStatus.Approved && !string.IsNullOrWhiteSpace(attachToAll.Residence.StripeAccountId))
							{
								attachToAll.PaymentStatus = PaymentStatus.Approved;
								await _db.SaveChangesAsync();

								// Picks the unit's payment method that has a selected key.
								// SingleOrDefault throws if two match. If none match,
								// dereferencing the null result on the next line throws. Because
								// this method does not catch, either case ends the call mid-loop,
								// and units handled earlier stay saved.
								UserPaymentMethod? userPaymentMethod = _db.UserPaymentMethod.SingleOrDefault(i => i.UnitId == attachToAll.UnitId && i.SelectedKey != null);
								// The amount is Fees converted to decimal and the description is
								// the residence name. The returned intent's Status decides the
								// final state below.
								PaymentIntent? paymentIntent = await SendNotification.CreatePaymentIntent(attachToAll.Residence.StripeAccountId, _authConfig.StripeSecretKey, Convert.ToDecimal(attachToAll.Fees), userPaymentMethod!.Customer, userPaymentMethod.SelectedKey!, "" + attachToAll.Residence.ResidenceName + "");

								// Once the intent returns, the row is saved as Processing. It goes
								// back to Approved only if the intent reports "succeeded"; any
								// other status leaves it Processing.
								attachToAll.PaymentStatus = PaymentStatus.Processing;
								_db.Update(attachToAll);
								await _db.SaveChangesAsync();

								if (paymentIntent.Status == "succeeded")
								{
									attachToAll.PaymentStatus = PaymentStatus.Approved;
									_db.Update(attachToAll);
									await _db.SaveChangesAsync();
								}
							}
						}
						else
						{
							// Fetches the row already billed for this unit and month, so
							// CreateUnitAccount can be handed the tracked row instead of adding a
							// second one for the same period.
							Accounts? attachExisting = _db.Accounts.Where(a => a.Unit == unit && a.Residence == existingAccount.Residence && a.AccountYear == request.AccountYear && a.AccountMonth == request.AccountMonth).FirstOrDefault();
							if (request.OverwriteExisting)
							{
								// The existing row is passed in, and Update then marks all of its
								// columns as modified.
								Accounts attachToAll = CreateUnitAccount(request, unit, existingAccount, attachExisting);
								_db.Update(attachToAll);

								// Same charge sequence as the new-row branch, so an overwrite that
								// sets PaymentStatus to Approved also charges the unit's saved
								// card.
								if (attachToAll.PaymentStatus == PaymentStatus.Approved && !string.IsNullOrWhiteSpace(attachToAll.Residence.StripeAccountId))
								{
									attachToAll.PaymentStatus = PaymentStatus.Approved;
									await _db.SaveChangesAsync();

									UserPaymentMethod? userPaymentMethod = _db.UserPaymentMethod.SingleOrDefault(i => i.UnitId == attachToAll.UnitId && i.SelectedKey != null);
									PaymentIntent? paymentIntent = await SendNotification.CreatePaymentIntent(attachToAll.Residence.StripeAccountId, _authConfig.StripeSecretKey, Convert.ToDecimal(attachToAll.Fees), userPaymentMethod!.Customer, userPaymentMethod.SelectedKey!, "" + attachToAll.Residence.ResidenceName + "");

									attachToAll.PaymentStatus = PaymentStatus.Processing;
									_db.Update(attachToAll);
									await _db.SaveChangesAsync();

									if (paymentIntent.Status == "succeeded")
									{
										attachToAll.PaymentStatus = PaymentStatus.Approved;
										_db.Update(attachToAll);
										await _db.SaveChangesAsync();
									}
								}
							}
						}
					}
					// Commits the rows added or overwritten in the loop that never reached a save
					// inside the payment branch. A residence with no units leaves nothing to
					// write.
					await _db.SaveChangesAsync();
					// Reports success even when every unit was skipped as already billed.
					return await Task.FromResult(new AccountsResponse
					{
						IsOk = true,
						Response = "Registro de Cuenta exitoso."
					});
				}
				else
				{
					// Single-unit mode: looks for this unit's charge in the requested month and
					// year.
					Accounts? notAttachToAll = _db.Accounts.Where(a => a.UnitId == Guid.Parse(request.UnitId) && a.ResidenceId == Guid.Parse(request.ResidenceId) &&
				a.AccountYear == request.AccountYear && a.AccountMonth == request.AccountMonth).FirstOrDefault();

					if (notAttachToAll is not null)
					{
						// Without OverwriteExisting an existing row is left untouched, and the
						// call still reports success.
						if (request.OverwriteExisting)
						{
							// Copies every editable field from the request. DateCreated, UnitId
							// and ResidenceId keep their stored values, and this path never
							// charges the card, even when PaymentStatus becomes Approved.
							notAttachToAll.BillFor = request.PaymentFor;
							notAttachToAll.VerifiedAdminStatus = request.AdminpaymentStatus;
							notAttachToAll.AccountMonth = request.AccountMonth;
							notAttachToAll.Description = request.Description;
							notAttachToAll.AccountYear = request.AccountYear;
							notAttachToAll.Fees = request.Fees;
							notAttachToAll.DueDate = TypeConverter.UnixTimeStampToDateTime(request.DueDate);
							notAttachToAll.FeeTitle = request.FeeTitle;
							notAttachToAll.IsRead = request.IsRead;
							notAttachToAll.PaymentConfirmationSend = request.PaymentConfirmationSend;
							notAttachToAll.PaymentStatus = request.PaymentStatus;
							notAttachToAll.PaymentBy = request.PaymentBy;

							_db.Update(notAttachToAll);
						}
					}
					else
					{
						// Checks by navigation once more before inserting. existingAccount.Unit is
						// either the earlier account's unit or the one FindAsync loaded for the
						// template.
						if (!_db.Accounts.Any(a => a.Unit == existingAccount.Unit && a.Residence == existingAccount.Residence && a.AccountYear == request.AccountYear && a.AccountMonth == request.AccountMonth))
						{
							Accounts attachToAll = CreateUnitAccount(request, existingAccount.Unit, existingAccount);
							await _db.Accounts.AddAsync(attachToAll);
							// Saved before the charge check, as in the bulk branch, so the new row
							// persists whatever the payment outcome.
							await _db.SaveChangesAsync();

							// Charges immediately only for rows created Approved in a residence
							// with a StripeAccountId.
							if (attachToAll.PaymentStatus == PaymentStatus.Approved && !string.IsNullOrWhiteSpace(attachToAll.Residence.StripeAccountId))
							{
								attachToAll.PaymentStatus = PaymentStatus.Approved;
								await _db.SaveChangesAsync();

								UserPaymentMethod? userPaymentMethod = _db.UserPaymentMethod.SingleOrDefault(i => i.UnitId == attachToAll.UnitId && i.SelectedKey != null);
								PaymentIntent? paymentIntent = await SendNotification.CreatePaymentIntent(attachToAll.Residence.StripeAccountId, _authConfig.StripeSecretKey, Convert.ToDecimal(attachToAll.Fees), userPaymentMethod!.Customer, userPaymentMethod.SelectedKey!, "" + attachToAll.Residence.ResidenceName + "");

								attachToAll.PaymentStatus = PaymentStatus.Processing;
								_db.Update(attachToAll);
								await _db.SaveChangesAsync();

								if (paymentIntent.Status == "succeeded")
								{
									attachToAll.PaymentStatus = PaymentStatus.Approved;
									_db.Update(attachToAll);
									await _db.SaveChangesAsync();
								}
							}
						}
					}
				}
			}
			// Writes the Update from the single-unit overwrite branch. On the other single-unit
			// paths everything has already been saved.
			await _db.SaveChangesAsync();

			return await Task.FromResult(new AccountsResponse
			{
				IsOk = true,
				Response = "Registro de Cuenta exitoso."
			});
	}

	/// <summary>
	/// Runs when a user submits payment proof. The account returns to admin Pending, is reopened
	/// with IsClose false, and stores the uploaded bytes. An unknown id gives IsOk false with a
	/// NotFound code; parse or save errors give InternalServerError carrying the exception and
	/// inner messages.
	/// </summary>
	[Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,User")]
	public async override Task<AccountsResponse> UserStatusUpdateAccounts(AccountsRequest request, ServerCallContext context)
	{
		try
		{
			// Finds the account by AccountsId and loads its User and Unit navigations; a malformed
			// id throws in Guid.Parse and ends in the catch.
			Accounts ifExists = await _db.Accounts.Where(x => x.AccountsId == Guid.Parse(request.AccountsId)).Include(i => i.User).Include(i => i.Unit).FirstOrDefaultAsync();
			SendNotification notification = new();

			if (ifExists != null)
			{
				// Setting Pending puts the account back in the admin review lists, which show
				// Pending and Verified rows.
				ifExists.VerifiedAdminStatus = AdminpaymentStatus.Pending;
				ifExists.IsClose = false;
				// ToArray copies the protobuf ByteString into the byte[] column. An empty upload
				// stores an empty array, which replaces any earlier proof.
				ifExists.PaymentProof = request.PaymentProof.ToArray();

				_db.Accounts.Update(ifExists);
				await _db.SaveChangesAsync();

				return await Task.FromResult(new AccountsResponse
				{
					IsOk = true,
					Response = "Gracias por enviar su pago, pronto el administrador lo verificará.."
				});
			}

			return await Task.FromResult(new AccountsResponse
			{
				IsOk = false,
				Error = new ErrorModel { Message = $"Error en la actualización de la cuenta.", Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false }
			});
		}
		catch (Exception ex)
		{
			return await Task.FromResult(new AccountsResponse
			{
				IsOk = false,
				Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false }
			});
		}
	}

	/// <summary>
	/// Admin confirmation of a submitted proof. It marks the account Verified and unread, flags the
	/// confirmation as sent, stamps DateModified, saves, then sends a Firebase push and attaches a
	/// generated receipt image. Because the save comes first, a failure in the push or receipt step
	/// still leaves the account Verified while the caller receives an InternalServerError reply.
	/// </summary>
	[Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
	public async override Task<AccountsResponse> AdminStatusUpdateAccounts(AccountsRequest request, ServerCallContext context)
	{
		try
		{
			Accounts ifExists = await _db.Accounts.Where(x => x.AccountsId == Guid.Parse(request.AccountsId)).Include(i => i.User).Include(i => i.Unit).FirstOrDefaultAsync();


			SendNotification notification = new();

			if (ifExists != null)
			{
				// IsRead false flags the update as new to the user. PaymentConfirmationSend true
				// removes the row from the IosDevice totals, which count only unconfirmed rows.
				ifExists.IsRead = false;
				ifExists.PaymentConfirmationSend = true;
				ifExists.VerifiedAdminStatus = AdminpaymentStatus.Verified;
				ifExists.DateModified = DateTime.Now;
				_db.Accounts.Update(ifExists);
				await _db.SaveChangesAsync();

					// SingleOrDefaultAsync throws if the user has more than one stored token. With
					// no token the push is skipped and the method continues.
					FirebaseTokenReq? fireToken = await _db.FirebaseToken.SingleOrDefaultAsync(i => i.UserId == ifExists.UserId);
					if (fireToken is not null)
					await notification.SendFireBaseNotification(fireToken.FirebaseDeviceToken, "Administrador ha verificado el estado de tu pago.!", request.Description, ifExists.Residence!.IconPath, ifExists.Residence!.BackgroundPath, ifExists.Residence!.ResidenceId.ToString(), "Payment", fireToken.ApplicationType);

				byte[]? pdfBytes = null;
				// GeneratePaymentPDF returns the image path on success and the exception message
				// on failure, so File.Exists is what tells the two apart. On failure the account
				// simply gets no receipt and the call still reports success.
				string? filePath = GeneratePaymentPDF(ifExists);
				if (File.Exists(filePath))
				{
					pdfBytes = File.ReadAllBytes(filePath!);

					// The receipt column holds the raw PNG bytes, and the image file also stays in
					// the receipts folder.
					ifExists.Receipt = pdfBytes;
					_db.Accounts.Update(ifExists);
					await _db.SaveChangesAsync();


				}


				return await Task.FromResult(new AccountsResponse
				{
					IsOk = true,
					Response = "El pago de la cuenta ha sido verificada exitosamente."
				});
			}

			return await Task.FromResult(new AccountsResponse
			{
				IsOk = false,
				Error = new ErrorModel { Message = $"Error en la actualización de la cuenta.", Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false }
			});
		}
		catch (Exception ex)
		{
			return await Task.FromResult(new AccountsResponse
			{
				IsOk = false,
				Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false }
			});
		}
	}

	/// <summary>
	/// Appends one line stamped with local date and time, to the second, to recibos-log.txt,
	/// creating the folder on first use. The using declaration disposes the writer when the method
	/// returns, which flushes and closes the file on every call.
	/// </summary>
	private static void LogToFile(string message)
	{
		// Carpeta "logs" en el proyecto actual
		string logFolder = Path.Combine(Directory.GetCurrentDirectory(), "logs");
		string logFile = Path.Combine(logFolder, "recibos-log.txt");

		if (!Directory.Exists(logFolder))
		{
			Directory.CreateDirectory(logFolder);
		}

		using var writer = new StreamWriter(logFile, append: true);
		writer.WriteLine($"{DateTime.Now:yyyy-MM-dd HH:mm:ss} - {message}");
	}
	/// <summary>
	/// Draws a payment receipt for the account as a PNG image and returns its full path, or the
	/// exception message if any step throws. Receipt numbers come from a per-residence counter file
	/// that is read, incremented and rewritten before drawing starts, so every call uses up a
	/// number even if drawing fails later. The canvas is 600 px wide, and its height is estimated
	/// from the length of the text.
	/// </summary>
	[Obsolete]
	public string GeneratePaymentPDF(Accounts ifExists)
    {
        try
        {
			// Receipts go to a RecibosPagos subfolder of the configured ReceiptsFolder, or of a
			// fixed default path when that setting is null.
			string baseFolder =_authConfig.ReceiptsFolder ?? "/var/www/html/website";

			string receiptsFolder = System.IO.Path.Combine(baseFolder, "RecibosPagos");
			if (!Directory.Exists(receiptsFolder)) {
				Directory.CreateDirectory(receiptsFolder);
			}

			// Counters live under the process working directory, apart from the receipts, with one
			// file per residence id.
			string countFolder = System.IO.Path.Combine(Directory.GetCurrentDirectory(), "contadores");
			if (!Directory.Exists(countFolder)) {
				Directory.CreateDirectory(countFolder);
			}

			string counterFilePath = System.IO.Path.Combine(countFolder, $"{ifExists.Residence?.ResidenceId}.txt");
			// Counter rule: a missing file starts at 1, a file holding n yields n + 1, and
			// unparsable content falls back to 1. Example: a file containing 41 gives counter 42,
			// the file is rewritten to 42, and the image is Recibo_42.png.
			int counter = 1;

			if (!File.Exists(counterFilePath)) {
				File.WriteAllText(counterFilePath, counter.ToString());
			} else {
				string content = File.ReadAllText(counterFilePath);
				if (int.TryParse(content, out int currentValue)) {
					counter = currentValue + 1;
				}
			}

			// Runs in both branches, so on first use the file is written twice with the same value
			// 1.
			File.WriteAllText(counterFilePath, counter.ToString());

			string fileName = $"Recibo_{counter}.png";
			string filePath = System.IO.Path.Combine(receiptsFolder, fileName);
			// Logo and fonts are looked up under the working directory. Each one is checked with
			// File.Exists before use, so a missing asset changes the look but does not fail the
			// receipt.
			string logoPath = System.IO.Path.Combine(Directory.GetCurrentDirectory(), "logo", "logo.png");
			string fontRegularPath = System.IO.Path.Combine(Directory.GetCurrentDirectory(), "Fonts" ,"Inter_18pt-Medium.ttf");
			string fontBoldPath = System.IO.Path.Combine(Directory.GetCurrentDirectory(), "Fonts", "Inter_18pt-Bold.ttf");

			// A missing font file falls back to the default typeface, so rendering still works,
			// only in a different face.
			SKTypeface typeface = File.Exists(fontRegularPath) ? SKTypeface.FromFile(fontRegularPath) : SKTypeface.Default;
			SKTypeface boldTypeface = File.Exists(fontBoldPath) ? SKTypeface.FromFile(fontBoldPath) : SKTypeface.Default;

			// Layout in pixels: image width, the vertical step per text line (the same 30 px that
			// DrawWrappedText adds), and the x position of the body text.
			int width = 600;
			int lineSpacing = 30;
			int leftMargin = 50;
			int maxWidthText = 500;

			// Body lines of the receipt. Null Residence, Unit or User values print as empty text
			// because of the null-conditional operators, and Fees is shown with a dollar sign in
			// front.
			List<string> lines = new List<string>
						{
								$"Residencia: " + ifExists.Residence?.ResidenceName,
								$"Pago por: " + ifExists.FeeTitle,
								$"Fecha de pago: {ifExists.DateModified:dd/MM/yyyy HH:mm:ss}",
								$"Usuario: " + ifExists.Unit?.User?.FirstName + " " + ifExists.Unit?.User?.LastName,
								$"Forma del pago: {ifExists.PaymentBy}",
								$"Estado del pago: {ifExists.PaymentStatus}",
								$"Monto: ${ifExists.Fees}",
								"------------------------------------------------------------------",
								$"Descripción: " + ifExists.Description
						};

			// The height estimate assumes about 40 characters per drawn line: each entry counts
			// ceil(length / 40) rows. Example: entries of 30, 45, 25, 35, 28, 27, 20, 41 and 90
			// characters count 1+2+1+1+1+1+1+2+3 = 13 rows, giving 220 + 13 × 30 = 610 px. The
			// fixed 220 covers the 190 px used above the body (20 top, 110 logo band, 30 title, 30
			// number) plus a bottom margin.
			int totalLines = lines.Sum(line => (int)Math.Ceiling(line.Length / 40.0));
			int height = 220 + totalLines * lineSpacing;

			// The bitmap and canvas are disposed by these using blocks after the PNG has been
			// written inside them.
			using (SKBitmap bitmap = new SKBitmap(width, height))
			{
				using (SKCanvas canvas = new SKCanvas(bitmap))
				{
					// Fills the whole image white before anything is drawn on it.
					canvas.Clear(SKColors.White);
					// y is the current text baseline. Every drawing step below advances it, and
					// DrawWrappedText advances it through ref.
					int y = 20;

					// Logo
					if (File.Exists(logoPath))
					{
						using (SKBitmap logoBitmap = SKBitmap.Decode(logoPath))
						{
							float maxWidth = 200;
							float maxHeight = 80;
							// Scales the logo evenly to fit a 200 × 80 box. Example: a 400 × 100
							// logo gives scale min(0.5, 0.8) = 0.5, so it is drawn at 200 × 50,
							// centred at x = (600 − 200) / 2 = 200.
							float scale = Math.Min(maxWidth / logoBitmap.Width, maxHeight / logoBitmap.Height);
							float logoWidth = logoBitmap.Width * scale;
							float logoHeight = logoBitmap.Height * scale;
							float x = (width - logoWidth) / 2f;
							SKRect destRect = new SKRect(x, y, x + logoWidth, y + logoHeight);
							canvas.DrawBitmap(logoBitmap, destRect);
						}
						// A fixed 110 px band whatever the scaled logo height (at most 80), so the
						// title lands in the same place for any logo. Without a logo file the
						// title starts at y = 20.
						y += 110;
					}

					// Encabezado
					SKPaint paint = new SKPaint
					{
						Color = SKColors.Black,
						TextSize = 16,
						Typeface = typeface
					};

					// using(paint) disposes the paint after all text is drawn. The same paint is
					// reconfigured for each style below.
					using (paint)
					{
						// TITULO
						paint.TextSize = 22;
						// Bold typeface and blue colour apply to the title only and are reset
						// before the receipt number.
						paint.Typeface = boldTypeface;
						paint.Color = SKColors.RoyalBlue;

						// The title sits at x = 600 / 2 − 100 = 200, a fixed offset rather than a
						// measured centring like the receipt number below.
						canvas.DrawText("RECIBO DE PAGO", width / 2 - 100, y, paint);
						y += lineSpacing;

						// NUMERO DE RECIBO
						paint.TextSize = 22;
						paint.Typeface = typeface;
						paint.Color = SKColors.Black;

						// D6 pads the counter to six digits, so counter 42 gives "# 000042". Its
						// measured width centres it exactly.
						string numeroRecibo = "# " + counter.ToString("D6");
						float textWidth = paint.MeasureText(numeroRecibo);
						float centerX = (width - textWidth) / 2f;

						canvas.DrawText(numeroRecibo, centerX, y, paint);
						y += lineSpacing;

						// Body style: 16 px regular black text, which DrawWrappedText measures
						// with this same paint.
						paint.TextSize = 16;
						paint.Typeface = typeface;
						paint.Color = SKColors.Black;



						// Each entry is wrapped on its own, so a long description runs onto
						// further lines within the 500 px text width. An entry equal to the dash
						// string in the condition is drawn 30 px higher, in the previous line's
						// slot.
						for (int i = 0; i < lines.Count; i++)
						{
							if (lines[i] == "----------------------------------------------------------------------")
								y -= 30;
							DrawWrappedText(canvas, lines[i], leftMargin, ref y, paint);
						}
					}

					// FileMode.Create overwrites any existing receipt with the same number, as
					// happens when a counter file was reset or unreadable.
					using (FileStream stream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
					{
						bitmap.Encode(stream, SKEncodedImageFormat.Png, 100);
					}
				}
			}

			// Turns a missing output file into an exception, so the catch returns a message
			// instead of a path.
			if (!File.Exists(filePath))
			{
				throw new Exception("El archivo PNG no se generó correctamente.");
			}

			return filePath;
		}
		catch (Exception ex)
        {
            // Returns the message in place of a path. Callers tell the two apart with File.Exists.
            return ex.Message;
        }
    }

    /// <summary>
    /// Admin closing of an account. It copies the read and confirmation flags and the admin status
    /// from the request, fills PaymentBy only when none was chosen, marks the account closed, and
    /// saves. Only when the new admin status is Verified does it push a notification, attach a
    /// receipt image, log the outcome and send WhatsApp messages. The first save comes before all
    /// of these, so a failure in them keeps the status change while the reply reports an error.
    /// </summary>
    [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
	public async override Task<AccountsResponse> StatusUpdateAccounts(AccountsRequest request, ServerCallContext context)
	{
		try
		{
			Accounts ifExists = await _db.Accounts.Where(x => x.AccountsId == Guid.Parse(request.AccountsId)).Include(i => i.User).Include(i => i.Unit).FirstOrDefaultAsync();
			SendNotification notification = new();

			if (ifExists != null)
			{
				// Unlike AdminStatusUpdateAccounts, which forces Verified, the admin status here
				// is whatever the request sends, so the same call can also set a non-verified
				// state.
				ifExists.IsRead = request.IsRead;
				ifExists.PaymentConfirmationSend = request.PaymentConfirmationSend;
				ifExists.VerifiedAdminStatus = request.AdminpaymentStatus;
				// A null PaymentBy and NoSelected are treated alike. Any other stored method stays
				// as it is, and only an unset one takes request.PaymentBy.
				if ((ifExists.PaymentBy ?? PaymentBy.NoSelected) == PaymentBy.NoSelected)
					ifExists.PaymentBy = request.PaymentBy;
				// IsClose true marks the account closed; UserStatusUpdateAccounts reopens it when
				// new proof arrives.
				ifExists.IsClose = true;
				ifExists.DateModified = DateTime.Now;

				_db.Accounts.Update(ifExists);
				await _db.SaveChangesAsync();
				if (request.AdminpaymentStatus == AdminpaymentStatus.Verified)
				{
                    // SingleOrDefaultAsync throws if the user has several tokens, which ends in
                    // the catch after the status has already been saved.
                    FirebaseTokenReq? fireToken = await _db.FirebaseToken.SingleOrDefaultAsync(i => i.UserId == ifExists.UserId);
					if (fireToken is not null)
					await notification.SendFireBaseNotification(fireToken.FirebaseDeviceToken, "Administrador ha verificado el estado de tu pago.!", request.Description, ifExists.Residence!.IconPath, ifExists.Residence!.BackgroundPath, ifExists.Residence!.ResidenceId.ToString(), "Payment", fireToken.ApplicationType);

					byte[]? pdfBytes = null;
					string? filePath = GeneratePaymentPDF(ifExists);
					if (File.Exists(filePath))
					{
						pdfBytes = File.ReadAllBytes(filePath!);

						ifExists.Receipt = pdfBytes;
						// DateModified is refreshed again here so that it matches the second save,
						// which attaches the receipt.
						ifExists.DateModified = DateTime.Now;
						_db.Accounts.Update(ifExists);
						await _db.SaveChangesAsync();


					}
					// Logs the returned path or failure message together with the requested and
					// stored payment methods, whether or not a receipt was produced.
					LogToFile($"Generacion PDF StatusUpdateAccounts: {filePath} {request.PaymentBy} {ifExists.PaymentBy}");
					// Recipients are the unit's user and the user whose id equals Unit.Tenant. A
					// null entry is skipped, and if both are the same person they get the messages
					// twice. Each recipient gets a status text, then a second message that carries
					// filePath.
					foreach (User person in new[] { ifExists.Unit?.User, await _db.Users.FirstOrDefaultAsync(i => i.UserId == ifExists.Unit.Tenant) })
						if (person != null)
						{
							await WhatsAppSender.WhatsAppService.WhatsAppNotificaciones(person.PhoneNumber, "Estado de tu cuenta " + ifExists.Description, "Tu estado de la cuenta es " + ifExists.PaymentStatus.ToString());
							await WhatsAppSender.WhatsAppService.WhatsAppNotificacionesAccounts(person.PhoneNumber, "Comprobante", filePath);
						}
				}

				return await Task.FromResult(new AccountsResponse
				{
					IsOk = true,
					Response = "El pago de la cuenta ha sido verificada exitosamente."
				});
			}

			return await Task.FromResult(new AccountsResponse
			{
				IsOk = false,
				Error = new ErrorModel { Message = $"Error en la actualización de la cuenta.", Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false }
			});
		}
		catch (Exception ex)
		{
			return await Task.FromResult(new AccountsResponse
			{
				IsOk = false,
				Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false }
			});
		}
	}

	/// <summary>
	/// Full edit of one account, matched by both AccountsId and ResidenceId, so an id from another
	/// residence is reported as not found. Every editable field is overwritten from the request.
	/// When the new status is Approved and the residence has a StripeAccountId, the saved card is
	/// charged before anything is saved. A "succeeded" intent triggers a push and keeps Approved;
	/// any other result leaves the row Processing. The single SaveChangesAsync near the end writes
	/// all changes.
	/// </summary>
	[Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,User")]
	public async override Task<AccountsResponse> UpdateAccounts(AccountsRequest request, ServerCallContext context)
	{
		try
		{
			// Includes Unit; both ids go through Guid.Parse, so a malformed value ends in the
			// catch as InternalServerError.
			Accounts? ifExists = await _db.Accounts.Where(x => x.AccountsId == Guid.Parse(request.AccountsId) && x.ResidenceId == Guid.Parse(request.ResidenceId)).Include(x => x.Unit).FirstOrDefaultAsync();
			SendNotification notification = new();

			if (ifExists != null)
			{
				bool paymentBeingProcessed = false;

				// Same field copy as the overwrite branch of InsertAccounts, here always applied,
				// including PaymentBy.
				ifExists.BillFor = request.PaymentFor;
				ifExists.VerifiedAdminStatus = request.AdminpaymentStatus;
				ifExists.AccountMonth = request.AccountMonth;
				ifExists.Description = request.Description;
				ifExists.AccountYear = request.AccountYear;
				ifExists.Fees = request.Fees;
				ifExists.DueDate = TypeConverter.UnixTimeStampToDateTime(request.DueDate);
				ifExists.FeeTitle = request.FeeTitle;
				ifExists.IsRead = request.IsRead;
				ifExists.PaymentConfirmationSend = request.PaymentConfirmationSend;
				ifExists.PaymentStatus = request.PaymentStatus;
				ifExists.PaymentBy = request.PaymentBy;

				if (request.PaymentStatus == PaymentStatus.Approved)
				{
					// FindAsync returns the residence from the context if it is already tracked,
					// otherwise it queries for it. The null-forgiving access throws for an unknown
					// residence and ends in the catch.
					Residence? residence = await _db.Residences.FindAsync(ifExists.ResidenceId);

					if (!string.IsNullOrWhiteSpace(residence!.StripeAccountId))
					{
						// Throws if the unit has more than one payment method with a selected key,
						// and the dereference two lines down throws if it has none.
						UserPaymentMethod? userPaymentMethod = await _db.UserPaymentMethod.SingleOrDefaultAsync(i => i.UnitId == ifExists.UnitId && i.SelectedKey != null);
						// Processing is set before the charge and is replaced by Approved below
						// only when the intent succeeds.
						ifExists.PaymentStatus = PaymentStatus.Processing;
						PaymentIntent? paymentIntent = await SendNotification.CreatePaymentIntent(residence.StripeAccountId, _authConfig.StripeSecretKey, Convert.ToDecimal(ifExists.Fees), userPaymentMethod!.Customer, userPaymentMethod.SelectedKey!, "" + residence.ResidenceName + "");
						// True only when the intent status is "succeeded"; it gates both the push
						// and the return to Approved.
						paymentBeingProcessed = paymentIntent.Status == "succeeded";
					}
				_db.Update(ifExists);

				// Runs only after a successful charge, so the Firebase push confirms a payment
				// that went through.
				if (paymentBeingProcessed)
				{
                    FirebaseTokenReq? fireToken = await _db.FirebaseToken.SingleOrDefaultAsync(i => i.UserId == ifExists.UserId);
					if (fireToken is not null)
					await notification.SendFireBaseNotification(fireToken.FirebaseDeviceToken, "Administrador ha verificado el estado de tu pago.!", request.Description, ifExists.Residence!.IconPath, ifExists.Residence!.BackgroundPath, ifExists.Residence!.ResidenceId.ToString(), "Payment", fireToken.ApplicationType);

						ifExists.PaymentStatus = PaymentStatus.Approved;
						_db.Update(ifExists);
					}
				}

				// Marks the row modified on every path where no successful charge happened,
				// including every status other than Approved. Calling Update again on the already
				// tracked row marks the same columns.
				if (!paymentBeingProcessed)
				{
					_db.Update(ifExists);
				}

				// Writes all edits in one go, after any card charge has already been made.
				await _db.SaveChangesAsync();

				return await Task.FromResult(new AccountsResponse
				{
					IsOk = true,
					Response = "Registro de Cuenta actualizado exitoso."
				});
			}

			return await Task.FromResult(new AccountsResponse
			{
				IsOk = false,
				Error = new ErrorModel { Message = $"Error en la actualización del estado de la cuenta.", Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false }
			});
		}
		catch (Exception ex)
		{
			return await Task.FromResult(new AccountsResponse
			{
				IsOk = false,
				Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false }
			});
		}
	}

	/// <summary>
	/// Maps one account into an AccountsRequest message. A null proof or receipt becomes an empty
	/// ByteString, and dates use the default ToString. A missing row yields an Error with NotFound
	/// and leaves the top-level IsOk at its default.
	/// </summary>
	[Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
	public async override Task<AccountsRequest> GetAccountsById(AccountsLookupModel request, ServerCallContext context)
	{
		try
		{
			// Looks up by AccountsId only; no residence filter is applied, unlike UpdateAccounts.
			Accounts? model = await _db.Accounts.Where(x => x.AccountsId == Guid.Parse(request.AccountsId)).FirstOrDefaultAsync();

			if (model != null)
			{
				return new AccountsRequest
				{
					IsOk = true,
					AccountsId = model.AccountsId.ToString(),
				  PaymentFor = model.BillFor,
					DateCreated = model.DateCreated.ToString(),
					DateModified = model.DateModified.ToString(),
					UnitId = model.UnitId.ToString(),
					ResidenceId = model.ResidenceId.ToString(),
					AdminpaymentStatus = (AdminpaymentStatus)model.VerifiedAdminStatus,
					AccountYear = model.AccountYear,
					AccountMonth = model.AccountMonth,

					Description = model.Description,
					IsRead = model.IsRead,
					PaymentConfirmationSend = model.PaymentConfirmationSend,
					PaymentProof = ByteString.CopyFrom(model.PaymentProof ?? Array.Empty<byte>()),
					Receipt = ByteString.CopyFrom(model.Receipt ?? Array.Empty<byte>()),
					PaymentStatus = model.PaymentStatus,
					PaymentBy = (PaymentBy)model.PaymentBy

				};
			}

			return await Task.FromResult(new AccountsRequest
			{
				Error = new ErrorModel { Message = $"Registro no encontrado.", Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false }
			});
		}
		catch (Exception ex)
		{
			return await Task.FromResult(new AccountsRequest
			{
				Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false }
			});
		}

	}

	/// <summary>
	/// Returns per-category sums of Fees for one unit, each split into a Pending total (Unpaid*)
	/// and an Approved total (Approved*); every sum is a separate database query. ActivePayment
	/// excludes Approved rows, so with it set every Approved* total is 0. IosDevice keeps only rows
	/// whose confirmation has not been sent. Any exception gives an empty response, so all totals
	/// are zero and there is no error field.
	/// </summary>
	[Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,User")]
	public async override Task<UnitAccountsResponse> GetUserUnitAccountsById(UnitAccountsRequest request, ServerCallContext context)
	{
		try
		{
			UnitAccountsResponse response = new UnitAccountsResponse();


			// QBO bills only. Example: Pending QBO rows with fees 50 and 30 sum to 80, and
			// SumAsync over no rows gives 0.
			response.UnpaidQuejaRibested = await _db.Accounts.Where(x => x.UnitId == Guid.Parse(request.UnitId)
			&& (request.ActivePayment ? x.PaymentStatus != PaymentStatus.Approved : true)
			&& (request.IosDevice ? x.PaymentConfirmationSend == false : true)
			&& x.BillFor == Bill.QBO && x.PaymentStatus == PaymentStatus.Pending)
											 .SumAsync(i => i.Fees);

			response.ApprovedQuejaRibested = await _db.Accounts.Where(x => x.UnitId == Guid.Parse(request.UnitId)
			&& (request.ActivePayment ? x.PaymentStatus != PaymentStatus.Approved : true)
			&& (request.IosDevice ? x.PaymentConfirmationSend == false : true)
			&& x.BillFor == Bill.QBO && x.PaymentStatus == PaymentStatus.Approved)
										  .SumAsync(i => i.Fees);

			// CuotaReparacion combines UYI, Renovacion and Reparacion bills, so those fees also
			// appear in their own totals below. The categories overlap and cannot simply be added
			// together.
			response.UnpaidCuotaReparacion = await _db.Accounts.Where(x => x.UnitId == Guid.Parse(request.UnitId)
			&& (request.ActivePayment ? x.PaymentStatus != PaymentStatus.Approved : true)
			&& (request.IosDevice ? x.PaymentConfirmationSend == false : true)
			&& (x.BillFor == Bill.UYI || x.BillFor == Bill.Renovacion || x.BillFor == Bill.Reparacion) && x.PaymentStatus == PaymentStatus.Pending)
												.SumAsync(i => i.Fees);

			response.ApprovedCuotaReparacion = await _db.Accounts.Where(x => x.UnitId == Guid.Parse(request.UnitId)
			&& (request.ActivePayment ? x.PaymentStatus != PaymentStatus.Approved : true)
			&& (request.IosDevice ? x.PaymentConfirmationSend == false : true)
																			&& (x.BillFor == Bill.UYI || x.BillFor == Bill.Renovacion || x.BillFor == Bill.Reparacion) && x.PaymentStatus == PaymentStatus.Approved)
												.SumAsync(i => i.Fees);
			// From here on the filter is split into two Where calls. EF combines them into one
			// condition, so the result is the same as the single-Where form above.
			response.UnpaidReparacion = await _db.Accounts.Where(x => x.UnitId == Guid.Parse(request.UnitId)
				&& (request.ActivePayment ? x.PaymentStatus != PaymentStatus.Approved : true)
				&& (request.IosDevice ? x.PaymentConfirmationSend == false : true))
				.Where(i => i.BillFor == Bill.Reparacion && i.PaymentStatus == PaymentStatus.Pending).SumAsync(i => i.Fees);
			response.ApprovedReparacion = await _db.Accounts.Where(x => x.UnitId == Guid.Parse(request.UnitId)
				&& (request.ActivePayment ? x.PaymentStatus != PaymentStatus.Approved : true)
				&& (request.IosDevice ? x.PaymentConfirmationSend == false : true))
				.Where(i => i.BillFor == Bill.Reparacion && i.PaymentStatus == PaymentStatus.Approved).SumAsync(i => i.Fees);

			response.UnpaidRenovacion = await _db.Accounts.Where(x => x.UnitId == Guid.Parse(request.UnitId)
				&& (request.ActivePayment ? x.PaymentStatus != PaymentStatus.Approved : true)
				&& (request.IosDevice ? x.PaymentConfirmationSend == false : true))
				.Where(i => i.BillFor == Bill.Renovacion && i.PaymentStatus == PaymentStatus.Pending).SumAsync(i => i.Fees);
			response.ApprovedRenovacion = await _db.Accounts.Where(x => x.UnitId == Guid.Parse(request.UnitId)
				&& (request.ActivePayment ? x.PaymentStatus != PaymentStatus.Approved : true)
				&& (request.IosDevice ? x.PaymentConfirmationSend == false : true))
				.Where(i => i.BillFor == Bill.Renovacion && i.PaymentStatus == PaymentStatus.Approved).SumAsync(i => i.Fees);

			response.UnpaidUYI = await _db.Accounts.Where(x => x.UnitId == Guid.Parse(request.UnitId)
				&& (request.ActivePayment ? x.PaymentStatus != PaymentStatus.Approved : true)
				&& (request.IosDevice ? x.PaymentConfirmationSend == false : true))
				.Where(i => i.BillFor == Bill.UYI && i.PaymentStatus == PaymentStatus.Pending).SumAsync(i => i.Fees);
			response.ApprovedUYI = await _db.Accounts.Where(x => x.UnitId == Guid.Parse(request.UnitId)
				&& (request.ActivePayment ? x.PaymentStatus != PaymentStatus.Approved : true)
				&& (request.IosDevice ? x.PaymentConfirmationSend == false : true))
				.Where(i => i.BillFor == Bill.UYI && i.PaymentStatus == PaymentStatus.Approved).SumAsync(i => i.Fees);

			response.UnpaidRIB = await _db.Accounts.Where(x => x.UnitId == Guid.Parse(request.UnitId)
				&& (request.ActivePayment ? x.PaymentStatus != PaymentStatus.Approved : true)
				&& (request.IosDevice ? x.PaymentConfirmationSend == false : true))
				.Where(i => i.BillFor == Bill.RIB && i.PaymentStatus == PaymentStatus.Pending).SumAsync(i => i.Fees);
			response.ApprovedRIB = await _db.Accounts.Where(x => x.UnitId == Guid.Parse(request.UnitId)
				&& (request.ActivePayment ? x.PaymentStatus != PaymentStatus.Approved : true)
				&& (request.IosDevice ? x.PaymentConfirmationSend == false : true))
				.Where(i => i.BillFor == Bill.RIB && i.PaymentStatus == PaymentStatus.Approved).SumAsync(i => i.Fees);

			response.UnpaidFin = await _db.Accounts.Where(x => x.UnitId == Guid.Parse(request.UnitId)
				&& (request.ActivePayment ? x.PaymentStatus != PaymentStatus.Approved : true)
				&& (request.IosDevice ? x.PaymentConfirmationSend == false : true))
				.Where(i => i.BillFor == Bill.FIN && i.PaymentStatus == PaymentStatus.Pending).SumAsync(i => i.Fees);
			response.ApprovedFin = await _db.Accounts.Where(x => x.UnitId == Guid.Parse(request.UnitId)
				&& (request.ActivePayment ? x.PaymentStatus != PaymentStatus.Approved : true)
				&& (request.IosDevice ? x.PaymentConfirmationSend == false : true))
				.Where(i => i.BillFor == Bill.FIN && i.PaymentStatus == PaymentStatus.Approved).SumAsync(i => i.Fees);

			response.UnpaidPasport = await _db.Accounts.Where(x => x.UnitId == Guid.Parse(request.UnitId)
				&& (request.ActivePayment ? x.PaymentStatus != PaymentStatus.Approved : true)
				&& (request.IosDevice ? x.PaymentConfirmationSend == false : true))
				.Where(i => i.BillFor == Bill.PASSPORT && i.PaymentStatus == PaymentStatus.Pending).SumAsync(i => i.Fees);
			response.ApprovedPasport = await _db.Accounts.Where(x => x.UnitId == Guid.Parse(request.UnitId)
				&& (request.ActivePayment ? x.PaymentStatus != PaymentStatus.Approved : true)
				&& (request.IosDevice ? x.PaymentConfirmationSend == false : true))
				.Where(i => i.BillFor == Bill.PASSPORT && i.PaymentStatus == PaymentStatus.Approved).SumAsync(i => i.Fees);

			// The Otros totals count only ADM bills. Bills such as Mantenimiento or Credit fall
			// into no category in this method.
			response.UnpaidOtros = await _db.Accounts.Where(x => x.UnitId == Guid.Parse(request.UnitId)
				&& (request.ActivePayment ? x.PaymentStatus != PaymentStatus.Approved : true)
				&& (request.IosDevice ? x.PaymentConfirmationSend == false : true))
				.Where(i => i.BillFor == Bill.ADM && i.PaymentStatus == PaymentStatus.Pending).SumAsync(i => i.Fees);
			response.ApprovedOtros = await _db.Accounts.Where(x => x.UnitId == Guid.Parse(request.UnitId)
				&& (request.ActivePayment ? x.PaymentStatus != PaymentStatus.Approved : true)
				&& (request.IosDevice ? x.PaymentConfirmationSend == false : true))
				.Where(i => i.BillFor == Bill.ADM && i.PaymentStatus == PaymentStatus.Approved).SumAsync(i => i.Fees);

			// Every property left unassigned keeps its protobuf default.
			return response;
		}
		catch (Exception ex)
		{
			// Swallows the exception and answers with all totals at zero, which looks the same as
			// a unit with no bills.
			return new UnitAccountsResponse();

		}

	}

	/// <summary>
	/// Same totals as GetUserUnitAccountsById with one difference: the Reparacion pair also
	/// includes Mantenimiento and Renovacion bills. Mantenimiento fees are therefore counted here,
	/// and the Reparacion total overlaps the Renovacion total.
	/// </summary>
	[Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,User")]
	public async override Task<UnitAccountsResponse> GetUnitAccountsById(UnitAccountsRequest request, ServerCallContext context)
	{
		try
		{
			UnitAccountsResponse response = new UnitAccountsResponse();

			response.UnpaidQuejaRibested = await _db.Accounts.Where(x => x.UnitId == Guid.Parse(request.UnitId)
			&& (request.ActivePayment ? x.PaymentStatus != PaymentStatus.Approved : true)
			&& (request.IosDevice ? x.PaymentConfirmationSend == false : true)
			&& x.BillFor == Bill.QBO && x.PaymentStatus == PaymentStatus.Pending)
											 .SumAsync(i => i.Fees);

			response.ApprovedQuejaRibested = await _db.Accounts.Where(x => x.UnitId == Guid.Parse(request.UnitId)
			&& (request.ActivePayment ? x.PaymentStatus != PaymentStatus.Approved : true)
			&& (request.IosDevice ? x.PaymentConfirmationSend == false : true)
			&& x.BillFor == Bill.QBO && x.PaymentStatus == PaymentStatus.Approved)
										  .SumAsync(i => i.Fees);

			response.UnpaidCuotaReparacion = await _db.Accounts.Where(x => x.UnitId == Guid.Parse(request.UnitId)
			&& (request.ActivePayment ? x.PaymentStatus != PaymentStatus.Approved : true)
			&& (request.IosDevice ? x.PaymentConfirmationSend == false : true)
			&& (x.BillFor == Bill.UYI || x.BillFor == Bill.Renovacion || x.BillFor == Bill.Reparacion) && x.PaymentStatus == PaymentStatus.Pending)
												.SumAsync(i => i.Fees);

			response.ApprovedCuotaReparacion = await _db.Accounts.Where(x => x.UnitId == Guid.Parse(request.UnitId)
			&& (request.ActivePayment ? x.PaymentStatus != PaymentStatus.Approved : true)
			&& (request.IosDevice ? x.PaymentConfirmationSend == false : true)
			&& (x.BillFor == Bill.UYI || x.BillFor == Bill.Renovacion || x.BillFor == Bill.Reparacion)
			&& x.PaymentStatus == PaymentStatus.Approved)
												.SumAsync(i => i.Fees);

			// Example: Pending Reparacion 100, Mantenimiento 40 and Renovacion 60 give
			// UnpaidReparacion 200 here, while UnpaidRenovacion below is 60.
			response.UnpaidReparacion = await _db.Accounts.Where(x => x.UnitId == Guid.Parse(request.UnitId)
				&& (request.ActivePayment ? x.PaymentStatus != PaymentStatus.Approved : true)
				&& (request.IosDevice ? x.PaymentConfirmationSend == false : true))
				.Where(i => (i.BillFor == Bill.Reparacion || i.BillFor == Bill.Mantenimiento || i.BillFor == Bill.Renovacion)
				&& i.PaymentStatus == PaymentStatus.Pending).SumAsync(i => i.Fees);
			response.ApprovedReparacion = await _db.Accounts.Where(x => x.UnitId == Guid.Parse(request.UnitId)
				&& (request.ActivePayment ? x.PaymentStatus != PaymentStatus.Approved : true)
				&& (request.IosDevice ? x.PaymentConfirmationSend == false : true))
				.Where(i => (i.BillFor == Bill.Reparacion || i.BillFor == Bill.Mantenimiento || i.BillFor == Bill.Renovacion) && i.PaymentStatus == PaymentStatus.Approved).SumAsync(i => i.Fees);

			response.UnpaidRenovacion = await _db.Accounts.Where(x => x.UnitId == Guid.Parse(request.UnitId)
				&& (request.ActivePayment ? x.PaymentStatus != PaymentStatus.Approved : true)
				&& (request.IosDevice ? x.PaymentConfirmationSend == false : true))
				.Where(i => i.BillFor == Bill.Renovacion && i.PaymentStatus == PaymentStatus.Pending).SumAsync(i => i.Fees);
			response.ApprovedRenovacion = await _db.Accounts.Where(x => x.UnitId == Guid.Parse(request.UnitId)
				&& (request.ActivePayment ? x.PaymentStatus != PaymentStatus.Approved : true)
				&& (request.IosDevice ? x.PaymentConfirmationSend == false : true))
				.Where(i => i.BillFor == Bill.Renovacion && i.PaymentStatus == PaymentStatus.Approved).SumAsync(i => i.Fees);

			response.UnpaidUYI = await _db.Accounts.Where(x => x.UnitId == Guid.Parse(request.UnitId)
				&& (request.ActivePayment ? x.PaymentStatus != PaymentStatus.Approved : true)
				&& (request.IosDevice ? x.PaymentConfirmationSend == false : true))
				.Where(i => i.BillFor == Bill.UYI && i.PaymentStatus == PaymentStatus.Pending).SumAsync(i => i.Fees);
			response.ApprovedUYI = await _db.Accounts.Where(x => x.UnitId == Guid.Parse(request.UnitId)
				&& (request.ActivePayment ? x.PaymentStatus != PaymentStatus.Approved : true)
				&& (request.IosDevice ? x.PaymentConfirmationSend == false : true))
				.Where(i => i.BillFor == Bill.UYI && i.PaymentStatus == PaymentStatus.Approved).SumAsync(i => i.Fees);

			response.UnpaidRIB = await _db.Accounts.Where(x => x.UnitId == Guid.Parse(request.UnitId)
				&& (request.ActivePayment ? x.PaymentStatus != PaymentStatus.Approved : true)
				&& (request.IosDevice ? x.PaymentConfirmationSend == false : true))
				.Where(i => i.BillFor == Bill.RIB && i.PaymentStatus == PaymentStatus.Pending).SumAsync(i => i.Fees);
			response.ApprovedRIB = await _db.Accounts.Where(x => x.UnitId == Guid.Parse(request.UnitId)
				&& (request.ActivePayment ? x.PaymentStatus != PaymentStatus.Approved : true)
				&& (request.IosDevice ? x.PaymentConfirmationSend == false : true))
				.Where(i => i.BillFor == Bill.RIB && i.PaymentStatus == PaymentStatus.Approved).SumAsync(i => i.Fees);

			response.UnpaidFin = await _db.Accounts.Where(x => x.UnitId == Guid.Parse(request.UnitId)
				&& (request.ActivePayment ? x.PaymentStatus != PaymentStatus.Approved : true)
				&& (request.IosDevice ? x.PaymentConfirmationSend == false : true))
				.Where(i => i.BillFor == Bill.FIN && i.PaymentStatus == PaymentStatus.Pending).SumAsync(i => i.Fees);
			response.ApprovedFin = await _db.Accounts.Where(x => x.UnitId == Guid.Parse(request.UnitId)
				&& (request.ActivePayment ? x.PaymentStatus != PaymentStatus.Approved : true)
				&& (request.IosDevice ? x.PaymentConfirmationSend == false : true))
				.Where(i => i.BillFor == Bill.FIN && i.PaymentStatus == PaymentStatus.Approved).SumAsync(i => i.Fees);

			response.UnpaidPasport = await _db.Accounts.Where(x => x.UnitId == Guid.Parse(request.UnitId)
				&& (request.ActivePayment ? x.PaymentStatus != PaymentStatus.Approved : true)
				&& (request.IosDevice ? x.PaymentConfirmationSend == false : true))
				.Where(i => i.BillFor == Bill.PASSPORT && i.PaymentStatus == PaymentStatus.Pending).SumAsync(i => i.Fees);
			response.ApprovedPasport = await _db.Accounts.Where(x => x.UnitId == Guid.Parse(request.UnitId)
				&& (request.ActivePayment ? x.PaymentStatus != PaymentStatus.Approved : true)
				&& (request.IosDevice ? x.PaymentConfirmationSend == false : true))
				.Where(i => i.BillFor == Bill.PASSPORT && i.PaymentStatus == PaymentStatus.Approved).SumAsync(i => i.Fees);

			response.UnpaidOtros = await _db.Accounts.Where(x => x.UnitId == Guid.Parse(request.UnitId)
				&& (request.ActivePayment ? x.PaymentStatus != PaymentStatus.Approved : true)
				&& (request.IosDevice ? x.PaymentConfirmationSend == false : true))
				.Where(i => i.BillFor == Bill.ADM && i.PaymentStatus == PaymentStatus.Pending).SumAsync(i => i.Fees);
			response.ApprovedOtros = await _db.Accounts.Where(x => x.UnitId == Guid.Parse(request.UnitId)
				&& (request.ActivePayment ? x.PaymentStatus != PaymentStatus.Approved : true)
				&& (request.IosDevice ? x.PaymentConfirmationSend == false : true))
				.Where(i => i.BillFor == Bill.ADM && i.PaymentStatus == PaymentStatus.Approved).SumAsync(i => i.Fees);

			return response;
		}
		catch (Exception ex)
		{
			// As in the user variant, any failure yields all-zero totals with no error.
			return new UnitAccountsResponse();

		}

	}

	/// <summary>
	/// Admin list of a residence's accounts. It excludes Mantenimiento bills and any row whose
	/// admin status is neither Pending nor Verified; with ActivePayment set it also excludes
	/// Approved rows. Rows are ordered by unit number, then newest first within a unit, then
	/// confirmed ones first. Each row carries the proof twice, as PaymentProof and
	/// PaymentProofImage, and no receipt.
	/// </summary>
	[Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
	public async override Task<AccountsList> GetAllAccounts(ResidenceAccountsLookupModel request, ServerCallContext context)
	{
		try
		{
			// orderby comes before where in the query text, but EF turns the whole query into one
			// statement, so the ordering applies to the filtered rows. ToString and
			// ByteString.CopyFrom in the final projection run on the client.
			var data = await (from n in _db.Accounts
												orderby n.Unit.UnitNumber ascending, n.DateCreated descending, n.PaymentConfirmationSend descending
												where n.ResidenceId == Guid.Parse(request.ResidenceId)
												&& (request.ActivePayment ? n.PaymentStatus != PaymentStatus.Approved : true)
												&& (n.VerifiedAdminStatus == AdminpaymentStatus.Pending || n.VerifiedAdminStatus == AdminpaymentStatus.Verified)
												&& n.BillFor != Bill.Mantenimiento
												select new Accounts_Model
												{
													AccountsId = n.AccountsId.ToString(),
													UnitId = n.UnitId.ToString(),
													ResidenceId = n.ResidenceId.ToString(),
													ApartmentNo = n.Unit.UnitNumber,
													AccountMonth = n.AccountMonth,
													AccountYear = n.AccountYear,

													BillFor = n.BillFor,
													DateCreated = n.DateCreated.ToString(),
													DateModified = n.DateModified.ToString(),
													VerifiedAdminStatus = (AdminpaymentStatus)n.VerifiedAdminStatus,

													Description = n.Description,
													IsRead = n.IsRead,
													PaymentConfirmationSend = n.PaymentConfirmationSend,
													PaymentProof = ByteString.CopyFrom(n.PaymentProof ?? Array.Empty<byte>()),
													Residence = new Residence_Accounts_Model
													{
														ResidenceName = n.Unit.Residence.ResidenceName,
														ResidenceId = n.Unit.ResidenceId.ToString()
													},
													PaymentStatus = n.PaymentStatus,
													PaymentBy = (PaymentBy)n.PaymentBy,
													PaymentProofImage = ByteString.CopyFrom(n.PaymentProof ?? Array.Empty<byte>()),


												}).ToListAsync();

			// Data is a repeated field, so the collection initializer adds the whole list.
			return new AccountsList
			{
				Data = { data },
				IsOk = true
			};
		}
		catch (Exception ex)
		{
			// Errors here use the NotFound code for any exception, unlike the write endpoints,
			// which use InternalServerError.
			return new AccountsList
			{
				IsOk = false,
				Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false }
			};
		}

	}

	/// <summary>
	/// Same filter and ordering as GetAllAccounts, but without the ActivePayment option; each row
	/// also includes the stored receipt bytes.
	/// </summary>
	[Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
	public async override Task<AccountsList> GetUnitAllAccounts(ResidenceAccountsLookupModel request, ServerCallContext context)
	{
		try
		{
			var data = await (from n in _db.Accounts
												orderby n.Unit.UnitNumber ascending, n.DateCreated descending, n.PaymentConfirmationSend descending
												where n.ResidenceId == Guid.Parse(request.ResidenceId)
												&& (n.VerifiedAdminStatus == AdminpaymentStatus.Pending || n.VerifiedAdminStatus == AdminpaymentStatus.Verified)
												&& n.BillFor != Bill.Mantenimiento
												select new Accounts_Model
												{
													AccountsId = n.AccountsId.ToString(),
													UnitId = n.UnitId.ToString(),
													ResidenceId = n.ResidenceId.ToString(),
													ApartmentNo = n.Unit.UnitNumber,
													AccountMonth = n.AccountMonth,
													AccountYear = n.AccountYear,

													BillFor = n.BillFor,
													DateCreated = n.DateCreated.ToString(),
													DateModified = n.DateModified.ToString(),
													VerifiedAdminStatus = (AdminpaymentStatus)n.VerifiedAdminStatus,

													Description = n.Description,
													IsRead = n.IsRead,
													PaymentConfirmationSend = n.PaymentConfirmationSend,
													PaymentProof = ByteString.CopyFrom(n.PaymentProof ?? Array.Empty<byte>()),
													Receipt = ByteString.CopyFrom(n.Receipt ?? Array.Empty<byte>()),

													Residence = new Residence_Accounts_Model
													{
														ResidenceName = n.Unit.Residence.ResidenceName,
														ResidenceId = n.Unit.ResidenceId.ToString()
													},
													PaymentStatus = n.PaymentStatus,
													PaymentBy = (PaymentBy)n.PaymentBy,
													PaymentProofImage = ByteString.CopyFrom(n.PaymentProof ?? Array.Empty<byte>())
												}).ToListAsync();

			return new AccountsList
			{
				Data = { data },
				IsOk = true
			};
		}
		catch (Exception ex)
		{
			return new AccountsList
			{
				IsOk = false,
				Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false }
			};
		}

	}

	/// <summary>
	/// Returns every Verified account of the residence in two passes: Mantenimiento bills first
	/// (data1), then all other bills (data2). The two projections differ only in that Mantenimiento
	/// rows show a dash placeholder when the unit number is null. ResidenceAccounts holds the
	/// payment proof of the first account reached through the residence, or empty bytes when that
	/// proof is null.
	/// </summary>
	[Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,User")]
	public async override Task<AccountsList> GetAllAccountsMaintanence(ResidenceAccountsLookupModel request, ServerCallContext context)
	{
		try
		{
			// Only Verified rows; Pending submissions awaiting review do not appear in this list.
			var data1 = await (from n in _db.Accounts
												orderby n.Unit.UnitNumber ascending, n.DateCreated descending, n.PaymentConfirmationSend descending
												where n.ResidenceId == Guid.Parse(request.ResidenceId)
												&& n.VerifiedAdminStatus == AdminpaymentStatus.Verified
												&& n.BillFor == Bill.Mantenimiento
												select new Accounts_Model
												{
													AccountsId = n.AccountsId.ToString(),
													UnitId = n.UnitId.ToString(),
													ResidenceId = n.ResidenceId.ToString(),
													ApartmentNo = n.Unit.UnitNumber ?? "- - - - - -",
													AccountMonth = n.AccountMonth,
													AccountYear = n.AccountYear,

													BillFor = n.BillFor,
													DateCreated = n.DateCreated.ToString(),
													DateModified = n.DateModified.ToString(),
													VerifiedAdminStatus = (AdminpaymentStatus)n.VerifiedAdminStatus,

													Description = n.Description,
													IsRead = n.IsRead,
													PaymentConfirmationSend = n.PaymentConfirmationSend,
													PaymentProof = ByteString.CopyFrom(n.PaymentProof ?? Array.Empty<byte>()),
													Residence = new Residence_Accounts_Model
													{
														ResidenceName = n.Unit.Residence.ResidenceName,
														ResidenceId = n.Unit.ResidenceId.ToString()
													},
													PaymentStatus = n.PaymentStatus,
													PaymentBy = (PaymentBy)n.PaymentBy,
													ResidenceAccounts = ByteString.CopyFrom(n.Unit.Residence.Accounts!.FirstOrDefault()!.PaymentProof ?? Array.Empty<byte>())
												}).ToListAsync();

			// The complement of data1 under the same filters, so together the two cover every
			// Verified account of the residence.
			var data2 = await (from n in _db.Accounts
												orderby n.Unit.UnitNumber ascending, n.DateCreated descending, n.PaymentConfirmationSend descending
												where n.ResidenceId == Guid.Parse(request.ResidenceId)
												&& n.VerifiedAdminStatus == AdminpaymentStatus.Verified
												&& n.BillFor != Bill.Mantenimiento
												select new Accounts_Model
												{
													AccountsId = n.AccountsId.ToString(),
													UnitId = n.UnitId.ToString(),
													ResidenceId = n.ResidenceId.ToString(),
													ApartmentNo = n.Unit.UnitNumber,
													AccountMonth = n.AccountMonth,
													AccountYear = n.AccountYear,

													BillFor = n.BillFor,
													DateCreated = n.DateCreated.ToString(),
													DateModified = n.DateModified.ToString(),
													VerifiedAdminStatus = (AdminpaymentStatus)n.VerifiedAdminStatus,

													Description = n.Description,
													IsRead = n.IsRead,
													PaymentConfirmationSend = n.PaymentConfirmationSend,
													PaymentProof = ByteString.CopyFrom(n.PaymentProof ?? Array.Empty<byte>()),
													Residence = new Residence_Accounts_Model
													{
														ResidenceName = n.Unit.Residence.ResidenceName,
														ResidenceId = n.Unit.ResidenceId.ToString()
													},
													PaymentStatus = n.PaymentStatus,
													PaymentBy = (PaymentBy)n.PaymentBy,
													ResidenceAccounts = ByteString.CopyFrom(n.Unit.Residence.Accounts!.FirstOrDefault()!.PaymentProof ?? Array.Empty<byte>())
												}).ToListAsync();

			// Mantenimiento rows are appended after the others. The stable in-memory sort below
			// reorders the combined list, so the database ordering only decides ties.
			data2.AddRange(data1);

			// Sorts newest period first: year, then month, then DateCreated. DateCreated is
			// already text from ToString, so the last key compares strings, not times.
			var data = data2.OrderByDescending(x => x.AccountYear)
			.ThenByDescending(x => x.AccountMonth)
			.ThenByDescending(x => x.DateCreated)
			.ToList();

			return new AccountsList
			{
				Data = { data },
				IsOk = true
			};
		}
		catch (Exception ex)
		{
			return new AccountsList
			{
				IsOk = false,
				Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false }
			};
		}

	}

	/// <summary>
	/// Same two-pass shape as the maintenance list but split on Renovacion. The union is again
	/// every Verified account of the residence, with a shorter placeholder for a missing unit
	/// number on Renovacion rows.
	/// </summary>
	[Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,User")]
	public async override Task<AccountsList> GetAllAccountsRenovation(ResidenceAccountsLookupModel request, ServerCallContext context)
	{
		try
		{
			var data1 = await (from n in _db.Accounts
												orderby n.Unit.UnitNumber ascending, n.DateCreated descending, n.PaymentConfirmationSend descending
												where n.ResidenceId == Guid.Parse(request.ResidenceId)
												&& n.VerifiedAdminStatus == AdminpaymentStatus.Verified
												&& n.BillFor == Bill.Renovacion
												select new Accounts_Model
												{
													AccountsId = n.AccountsId.ToString(),
													UnitId = n.UnitId.ToString(),
													ResidenceId = n.ResidenceId.ToString(),
													ApartmentNo = n.Unit.UnitNumber ?? "- - - -",
													AccountMonth = n.AccountMonth,
													AccountYear = n.AccountYear,

													BillFor = n.BillFor,
													DateCreated = n.DateCreated.ToString(),
													DateModified = n.DateModified.ToString(),
													VerifiedAdminStatus = (AdminpaymentStatus)n.VerifiedAdminStatus,

													Description = n.Description,
													IsRead = n.IsRead,
													PaymentConfirmationSend = n.PaymentConfirmationSend,
													PaymentProof = ByteString.CopyFrom(n.PaymentProof ?? Array.Empty<byte>()),
													Residence = new Residence_Accounts_Model
													{
														ResidenceName = n.Unit.Residence.ResidenceName,
														ResidenceId = n.Unit.ResidenceId.ToString()
													},
													PaymentStatus = n.PaymentStatus,
													PaymentBy = (PaymentBy)n.PaymentBy,
													ResidenceAccounts = ByteString.CopyFrom(n.Unit.Residence.Accounts!.FirstOrDefault()!.PaymentProof ?? Array.Empty<byte>())
												}).ToListAsync();

			var data2 = await (from n in _db.Accounts
												orderby n.Unit.UnitNumber ascending, n.DateCreated descending, n.PaymentConfirmationSend descending
												where n.ResidenceId == Guid.Parse(request.ResidenceId)
												&& n.VerifiedAdminStatus == AdminpaymentStatus.Verified
												&& n.BillFor != Bill.Renovacion
												select new Accounts_Model
												{
													AccountsId = n.AccountsId.ToString(),
													UnitId = n.UnitId.ToString(),
													ResidenceId = n.ResidenceId.ToString(),
													ApartmentNo = n.Unit.UnitNumber,
													AccountMonth = n.AccountMonth,
													AccountYear = n.AccountYear,

													BillFor = n.BillFor,
													DateCreated = n.DateCreated.ToString(),
													DateModified = n.DateModified.ToString(),
													VerifiedAdminStatus = (AdminpaymentStatus)n.VerifiedAdminStatus,

													Description = n.Description,
													IsRead = n.IsRead,
													PaymentConfirmationSend = n.PaymentConfirmationSend,
													PaymentProof = ByteString.CopyFrom(n.PaymentProof ?? Array.Empty<byte>()),
													Residence = new Residence_Accounts_Model
													{
														ResidenceName = n.Unit.Residence.ResidenceName,
														ResidenceId = n.Unit.ResidenceId.ToString()
													},
													PaymentStatus = n.PaymentStatus,
													PaymentBy = (PaymentBy)n.PaymentBy,
													ResidenceAccounts = ByteString.CopyFrom(n.Unit.Residence.Accounts!.FirstOrDefault()!.PaymentProof ?? Array.Empty<byte>())
												}).ToListAsync();

			// Combined and re-sorted by year, month and DateCreated text, as in
			// GetAllAccountsMaintanence.
			data2.AddRange(data1);

			var data = data2.OrderByDescending(x => x.AccountYear)
			.ThenByDescending(x => x.AccountMonth)
			.ThenByDescending(x => x.DateCreated)
			.ToList();

			return new AccountsList
			{
				Data = { data },
				IsOk = true
			};
		}
		catch (Exception ex)
		{
			return new AccountsList
			{
				IsOk = false,
				Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false }
			};
		}

	}

	/// <summary>
	/// Monthly report of Verified accounts for request.ReportYear and request.AccountMonth, split
	/// into Credit bills and the rest, then merged. Rows also carry the fee title, the fee as text,
	/// the due date, and, when the account has a user, that user's id and names. DateModified is
	/// formatted with a fixed pattern so the merged list can be parsed back and sorted by time.
	/// </summary>
	[Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,User")]
	public async override Task<AccountsList> GetAllAccountsReport(ResidenceAccountsLookupModel request, ServerCallContext context)
	{
		try
		{
			// Filters on ReportYear against AccountYear and on AccountMonth, so a single call
			// covers exactly one month.
			var data1 = await (from n in _db.Accounts
												orderby n.Unit.UnitNumber ascending, n.DateModified descending, n.PaymentConfirmationSend descending
												where n.ResidenceId == Guid.Parse(request.ResidenceId)
												&& n.VerifiedAdminStatus == AdminpaymentStatus.Verified
												&& n.BillFor == Bill.Credit
												&& n.AccountYear == request.ReportYear
												&& n.AccountMonth == request.AccountMonth
												select new Accounts_Model
												{
													AccountsId = n.AccountsId.ToString(),
													UnitId = n.UnitId.ToString(),
													ResidenceId = n.ResidenceId.ToString(),
													ApartmentNo = n.Unit.UnitNumber ?? "- - - -",
													AccountMonth = n.AccountMonth,
													AccountYear = n.AccountYear,
													PaymentProofImage = ByteString.CopyFrom(n.PaymentProof ?? Array.Empty<byte>()),
													BillFor = n.BillFor,
													DateCreated = n.DateCreated.ToString(),
													DateModified = n.DateModified.ToString("dd/MM/yyyy HH:mm:ss"),
													VerifiedAdminStatus = (AdminpaymentStatus)n.VerifiedAdminStatus,

													Description = n.Description,
													IsRead = n.IsRead,
													PaymentConfirmationSend = n.PaymentConfirmationSend,
													PaymentProof = ByteString.CopyFrom(n.PaymentProof ?? Array.Empty<byte>()),
													Residence = new Residence_Accounts_Model
													{
														ResidenceName = n.Unit.Residence.ResidenceName,
														ResidenceId = n.Unit.ResidenceId.ToString()
													},
													PaymentStatus = n.PaymentStatus,
													PaymentBy = (PaymentBy)n.PaymentBy,
													ResidenceAccounts = ByteString.CopyFrom(n.Unit.Residence.Accounts!.FirstOrDefault()!.PaymentProof ?? Array.Empty<byte>()),
													FeeTitle = n.FeeTitle,
													Fees = n.Fees.ToString(),
													User =
n.User != null ?
 new User_Model
 {
	 UserId = n.UserId.ToString(),
	 FirstName = n.User!.FirstName,
	 LastName = n.User!.LastName,
 } : null,
													DueDate = n.DueDate.ToString()
												}).ToListAsync();

			// Everything but Credit, with the same period and status filters, so data1 and data2
			// never share a row.
			var data2 = await (from n in _db.Accounts
												orderby n.Unit.UnitNumber ascending, n.DateModified descending, n.PaymentConfirmationSend descending
												where n.ResidenceId == Guid.Parse(request.ResidenceId)
												&& n.VerifiedAdminStatus == AdminpaymentStatus.Verified
												&& n.BillFor != Bill.Credit
												&& n.AccountYear == request.ReportYear
												&& n.AccountMonth == request.AccountMonth
												select new Accounts_Model
												{
													AccountsId = n.AccountsId.ToString(),
													UnitId = n.UnitId.ToString(),
													ResidenceId = n.ResidenceId.ToString(),
													ApartmentNo = n.Unit.UnitNumber,
													AccountMonth = n.AccountMonth,
													AccountYear = n.AccountYear,
													PaymentProofImage = ByteString.CopyFrom(n.PaymentProof ?? Array.Empty<byte>()),
													BillFor = n.BillFor,
													DateCreated = n.DateCreated.ToString(),
													DateModified = n.DateModified.ToString("dd/MM/yyyy HH:mm:ss"),
													VerifiedAdminStatus = (AdminpaymentStatus)n.VerifiedAdminStatus,

													Description = n.Description,
													IsRead = n.IsRead,
													PaymentConfirmationSend = n.PaymentConfirmationSend,
													PaymentProof = ByteString.CopyFrom(n.PaymentProof ?? Array.Empty<byte>()),
													Residence = new Residence_Accounts_Model
													{
														ResidenceName = n.Unit.Residence.ResidenceName,
														ResidenceId = n.Unit.ResidenceId.ToString()
													},
													PaymentStatus = n.PaymentStatus,
													PaymentBy = (PaymentBy)n.PaymentBy,
													ResidenceAccounts = ByteString.CopyFrom(n.Unit.Residence.Accounts!.FirstOrDefault()!.PaymentProof ?? Array.Empty<byte>()),
													FeeTitle = n.FeeTitle,
													Fees = n.Fees.ToString(),
													User =
												n.User != null ?
												 new User_Model
												 {
													 UserId = n.UserId.ToString(),
													 FirstName = n.User!.FirstName,
													 LastName = n.User!.LastName,
												 } : null,
													DueDate = n.DueDate.ToString()
												}).ToListAsync();

			// Credit rows are appended after the others; the sort below decides where they end up.
			data2.AddRange(data1);

			// ParseExact uses the same dd/MM/yyyy HH:mm:ss pattern written in the projection. The
			// newest modification comes first, and month and then year only break ties within the
			// same second.
			var data = data2.OrderByDescending(x => DateTime.ParseExact(x.DateModified, "dd/MM/yyyy HH:mm:ss", null))
			.ThenByDescending(x => x.AccountMonth)
			.ThenByDescending(x => x.AccountYear)
			.ToList();

			return new AccountsList
			{
				Data = { data },
				IsOk = true
			};
		}
		catch (Exception ex)
		{
			return new AccountsList
			{
				IsOk = false,
				Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false }
			};
		}

	}

	/// <summary>
	/// Removes one account by id. An unknown id returns NotFound without changing the database. A
	/// failing save is reported as InternalServerError with the inner exception's message.
	/// </summary>
	[Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin")]
	public async override Task<AccountsResponse> DeleteAccounts(AccountsLookupModel request, ServerCallContext context)
	{
		try
		{
			Accounts? ifExists = await _db.Accounts.Where(x => x.AccountsId == Guid.Parse(request.AccountsId)).FirstOrDefaultAsync();

			if (ifExists == null)
				return await Task.FromResult(new AccountsResponse
				{
					IsOk = false,
					Error = new ErrorModel { Message = $"Registro no encontrado. Id de solicitud inválido.", Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false }
				});

			// Remove only marks the row as deleted; the delete happens at SaveChangesAsync.
			_db.Accounts.Remove(ifExists);
			await _db.SaveChangesAsync();

			return await Task.FromResult(new AccountsResponse
			{
				IsOk = true,
				Response = "Registro de cuenta eliminada con éxito."
			});
		}
		catch (Exception ex)
		{
			return await Task.FromResult(new AccountsResponse
			{
				IsOk = false,
				Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.InternalServerError), IsOk = false }
			});
		}
	}

    /// <summary>
    /// Returns the stored payment proof of one account. EnsurePayerOrStaff runs before the try
    /// block, so whatever it throws reaches the gRPC layer instead of becoming an ErrorModel. An
    /// unknown id leaves data null, the dereference throws, and the catch reports it with the
    /// NotFound code. A row without proof returns an empty ByteString.
    /// </summary>
    [Authorize(Roles = "SuperAdministrator,Administrator,ManagementAdmin,User")]
	public async override Task<PaymentImageResponse> GetPaymentImageByAccountId(PaymentImageRequest request, ServerCallContext context)
	{
		await EnsurePayerOrStaff(context, request.AccountsId);
		try
		{
			Accounts? data = await (from n in _db.Accounts where n.AccountsId == Guid.Parse(request.AccountsId) select n).FirstOrDefaultAsync();

			return new PaymentImageResponse
			{
				Data = ByteString.CopyFrom(data.PaymentProof ?? Array.Empty<byte>()),
				IsOk = true
			};
		}
		catch (Exception ex)
		{
			return new PaymentImageResponse
			{
				IsOk = false,
				Error = new ErrorModel { Message = ex.Message + " " + ex.InnerException?.Message, Code = Convert.ToInt32(HttpStatusCode.NotFound), IsOk = false }
			};
		}
	}
	#endregion

	#region private functions
	/// <summary>
	/// Greedy word wrap: words join the current line while its measured width stays within 500 px.
	/// When the next word would exceed that, the line is drawn at y and y moves down 30 px.
	/// Example: if "A B" measures 450 px and "A B C" 560 px, "A B" is drawn and C starts the next
	/// line. A single word wider than 500 px is drawn unbroken; if it is the first word, an empty
	/// line is drawn before it.
	/// </summary>
	private static void DrawWrappedText(SKCanvas canvas, string text, float x, ref int y, SKPaint paint)
	{
		// Splits on single spaces, so repeated spaces produce empty words that add a space each
		// when joined.
		string[] words = text.Split(' ');
		string currentLine = "";

		foreach (string word in words)
		{
			string testLine = string.IsNullOrEmpty(currentLine) ? word : currentLine + " " + word;
			float width = paint.MeasureText(testLine);

			if (width > 500) 
			{
				canvas.DrawText(currentLine, x, y, paint);
				y += 30; 
				currentLine = word;
			}
			else
			{
				currentLine = testLine;
			}
		}

		// Draws the last partial line. Empty text draws nothing and leaves y unchanged.
		if (!string.IsNullOrEmpty(currentLine))
		{
			canvas.DrawText(currentLine, x, y, paint);
			y += 30;
		}
	}
	#endregion
}
