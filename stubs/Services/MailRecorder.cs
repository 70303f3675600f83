// SMTP stand-in's store: records each accepted mail (from, to, bcc, subject, body) in <out>/mail.log.
using System.Buffers;
using MimeKit;
using SmtpServer;
using SmtpServer.Protocol;
using SmtpServer.Storage;

class MailRecorder : MessageStore
{
    public override async Task<SmtpResponse> SaveAsync(ISessionContext context, IMessageTransaction transaction, ReadOnlySequence<byte> buffer, CancellationToken cancellationToken)
    {
        var message = await MimeMessage.LoadAsync(new MemoryStream(buffer.ToArray()), cancellationToken);
        var to = message.To.Mailboxes.Select(m => m.Address).ToList();
        var bcc = transaction.To.Select(m => m.User + "@" + m.Host).Where(a => !to.Contains(a, StringComparer.OrdinalIgnoreCase)).ToList();
        Record.Write("mail.log", new { from = transaction.From.User + "@" + transaction.From.Host, to, bcc, subject = message.Subject, body = message.HtmlBody ?? message.TextBody });
        return SmtpResponse.Ok;
    }
}
