using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.Mail;
using Domain.Services.Interfaces;
using System;
using System.Threading.Tasks;
using BELROREN.Domain.Specifications;
namespace App.Services
{
    public class EmailSendServices
    {
        private readonly ITelnelorRepository _repository;
        private readonly IEmailEngine _emailService;
        private readonly IUnitOfWork _unitOfWork;

        public EmailSendServices(ITelnelorRepository repository, IEmailEngine emailService, IUnitOfWork unitOfWork)
        {
            _repository = repository;
            _emailService = emailService;
            _unitOfWork = unitOfWork;
        }

        public async Task SendEmails()
        {
            var emails = await _repository.Search<Email>(x => x.IsSent == false);
            foreach (var email in emails)
            {
                var result = await _emailService.SendEmailAsync(email);
                if (result)
                {
                    _repository.Update(email);
                    email.IsSent = true;
                    email.Body = null;
                    // Local time, not UTC.
                    email.SentDate = DateTime.Now;
                    // Saved after each delivered e-mail, so a failure partway leaves the delivered
                    // ones marked sent and only the rest are picked up again on the next run.
                    await _unitOfWork.SaveChangesAsync();
                }
               
            }
        }
       
    }
}
